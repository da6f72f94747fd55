/*
 * Sets up log4net for one of two applications and lists the log files. ConfigureLoggingEngine
 * first looks for the application's config file beside this library's assembly and, if it finds
 * one, lets log4net read it directly. Otherwise it loads an embedded template and replaces its
 * placeholders: level, file size and backup count come from the settings store, and the log path
 * sits under the user data folder. Settings are read under regKey, which RegKey can change before
 * configuring. A replaceable strategy supplies the list of log files.
 */
using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Collections.Generic;
using log4net.Config;
using NORSALIO.Platform;



namespace NORSALIO.Common
{
    public static class LoggingUtils
    {
        /// <summary>
        /// Public defaults. DEFAULT_LOG_LEVEL is also what CorrectLogLevel returns for unknown
        /// levels.
        /// </summary>
        public const string DEFAULT_LOG_LEVEL = "DEBUG";
        public const string DEFAULT_LOG_MAX_FILE_SIZE = "300KB";
        public const string DEFAULT_LOG_MAX_ROLL_BACKUPS = "1";

        private const string DEFAULT_LOG_DIRECTORY = "log";
        private const string TM_CONFIG_PATH = "tm.conf";
        private const string OUTLOOK_CONFIG_PATH = "addin.conf";
        private const string TM_LOG_FILE_NAME = "tm.log";
        private const string OUTLOOK_LOG_FILE_NAME = "outlook.log";
        /// <summary>
        /// Markers in the embedded template. Each is filled by plain text replacement, so every
        /// occurrence gets the value.
        /// </summary>
        private const string LOG_PATH_PLACEHOLDER = "[logPath]";
        private const string LOG_LEVEL_PLACEHOLDER = "[logLevel]";
        private const string LOG_MAX_FILE_SIZE_PLACEHOLDER = "[logMaxFileSize]";
        private const string LOG_MAX_ROLL_BACKUPS_PLACEHOLDER = "[logMaxRollBackups]";

        /// <summary>
        /// Decides which files GetLogFilePaths reports. The Strategy setter falls back to
        /// DefaultStrategy on null, so this field is never null.
        /// </summary>
        private static ILoggingUtilsStrategy strategy = new DefaultStrategy();

        /// <summary>
        /// Both configuring paths index this map directly, so an application type with no entry
        /// throws KeyNotFoundException.
        /// </summary>
        private static readonly IDictionary<ApplicationType, ConfigureOptions> loggingApplicationsMap;
        /// <summary>
        /// GetAppParam queries this store with regKey as the path and a per-application setting
        /// name.
        /// </summary>
        private static IAppConfigStorage storage = new RegistryAppConfigStorage();
        /// <summary>
        /// Normalizes level names to log4net level names; "ON" maps to DEBUG.
        /// </summary>
        private static readonly IDictionary<string, string> logLevelsMap;
        private static string regKey = "Software\\THRU\\Client";


        /// <summary>
        /// Per-application names: output log file, external config file, and the three setting
        /// names read for the template.
        /// </summary>
        private class ConfigureOptions
        {
            private string configLogFile;
            private string outLogFileName;
            
            private string logLevelRegistryKey;
            private string logMaxFileSizeRegistryKey;
            private string logMaxRollBackupsRegistryKey;

            public string OutLogFileName
            {
                get { return this.outLogFileName; }
            }

            public string ConfigLogFile
            {
                get { return this.configLogFile; }
            }

            public string LogLevelRegistryKey
            {
                get { return this.logLevelRegistryKey; }
            }

            public string LogMaxFileSizeRegistryKey
            {
                get { return this.logMaxFileSizeRegistryKey; }
            }

            public string LogMaxRollBackupsRegistryKey
            {
                get { return this.logMaxRollBackupsRegistryKey; }
            }

            public ConfigureOptions(string outLogFileName, string configLogFile, string logLevelRegistryKey, string logMaxFileSizeRegistryKey, string logMaxRollBackupsRegistryKey)
            {
                this.configLogFile = configLogFile;
                this.outLogFileName = outLogFileName;

                this.logLevelRegistryKey = logLevelRegistryKey;
                this.logMaxFileSizeRegistryKey = logMaxFileSizeRegistryKey;
                this.logMaxRollBackupsRegistryKey = logMaxRollBackupsRegistryKey;
            }
        }

        static LoggingUtils()
        {
            ConfigureOptions tmLoggingOptions = new ConfigureOptions(TM_LOG_FILE_NAME, TM_CONFIG_PATH, "TmLogLevel", "TmLogMaxFileSize", "TmLogMaxRollBackups");
            ConfigureOptions outlookLoggingOptions = new ConfigureOptions(OUTLOOK_LOG_FILE_NAME, OUTLOOK_CONFIG_PATH, "OutlookLogLevel", "OutlookLogMaxFileSize", "OutlookLogMaxRollBackups");

            loggingApplicationsMap = new Dictionary<ApplicationType, ConfigureOptions>();
            loggingApplicationsMap.Add(ApplicationType.TRANSFER_MANAGER, tmLoggingOptions);
            loggingApplicationsMap.Add(ApplicationType.OUTLOOK, outlookLoggingOptions);


            logLevelsMap = new Dictionary<string, string>();
            logLevelsMap.Add("INFO", "INFO");
            logLevelsMap.Add("WARN", "WARN");
            logLevelsMap.Add(DEFAULT_LOG_LEVEL, DEFAULT_LOG_LEVEL);
            logLevelsMap.Add("ERROR", "ERROR");
            logLevelsMap.Add("FATAL", "FATAL");
            logLevelsMap.Add("ON", DEFAULT_LOG_LEVEL);
            logLevelsMap.Add("OFF", "OFF");
            logLevelsMap.Add("ALL", "ALL");
        }

        public static string RegKey
        {
          set { LoggingUtils.regKey = value; }
        }

        public static ILoggingUtilsStrategy Strategy
        {
            set
            {
                if (value != null)
                    strategy = value;
                else
                    strategy = new DefaultStrategy();
            }
        }
        public static void ConfigureLoggingEngine(ApplicationType applicationType) 
        {
            FileInfo log4netConf = GetLog4netConf(loggingApplicationsMap[applicationType].ConfigLogFile);
            if ( log4netConf == null )
            {
                ConfigureLoggingFromResources(applicationType);
            }
            else
            {
                ConfigureLoggingFromExternalFile(log4netConf);
            }
        }
        private static void ConfigureLoggingFromResources(ApplicationType applicationType)
        {
            // The template is decoded as ASCII. A missing resource makes the StreamReader
            // constructor throw ArgumentNullException, which is not caught here.
            using (
                StreamReader log4netConfStream = new StreamReader(
                    Assembly.GetAssembly(typeof(LoggingUtils)).GetManifestResourceStream
                    ("resources.log.conf"), Encoding.ASCII)
                ) {
                string log4netConf = log4netConfStream.ReadToEnd();
                // GetAppParam passes "" as the store's fallback. The level goes into the template
                // as stored, without passing through CorrectLogLevel.
                string logLevel = GetAppParam(loggingApplicationsMap[applicationType].LogLevelRegistryKey);
                string logMaxFileSize = GetAppParam(loggingApplicationsMap[applicationType].LogMaxFileSizeRegistryKey);
                string logMaxRollBackups = GetAppParam(loggingApplicationsMap[applicationType].LogMaxRollBackupsRegistryKey);
                string logPath = GetLogPath();
                // Creates the log folder first, so log4net gets a path whose directory exists.
                if (!Directory.Exists(logPath))
                {
                    Directory.CreateDirectory(logPath);
                }
                logPath = Path.Combine(logPath, loggingApplicationsMap[applicationType].OutLogFileName);
                ConfigureLoggingFromResources(log4netConf, logLevel, logPath, logMaxFileSize, logMaxRollBackups);
            }
        }
        private static string GetAppParam(string ParamName)
        {
            return storage.GetParam(new AppParam(regKey, ParamName), "");
        }

        public static string CorrectLogLevel(string curLevel)
        {
            // Trims and upper-cases before the lookup. " warn " gives "WARN", "on" gives "DEBUG",
            // and an unknown value such as "verbose" gives "DEBUG"; null input throws.
            string normalLogLevel = curLevel.Trim().ToUpper();
            string defaultLogLevel = DEFAULT_LOG_LEVEL;
            if ( logLevelsMap.ContainsKey(normalLogLevel) )
            {
                defaultLogLevel = logLevelsMap[normalLogLevel];
            }
            return defaultLogLevel;
        }
        public static bool IsDefaultLogLevel(string curLogLevel)
        {
            // The comparison ignores surrounding spaces and case, so " debug" counts as the
            // default.
            return curLogLevel.Trim().ToUpper() == DEFAULT_LOG_LEVEL;
        }

        public static IList<string> GetLogFilePaths()
        {
            return strategy.GetLogFilePaths();
        }

        private static string GetLogPath()
        {
            return Path.Combine(NORSALIO.Platform.UserData.UserDataPath, DEFAULT_LOG_DIRECTORY);
        }
        private static FileInfo GetLog4netConf(string fileName)
        {
            // GetCallingAssembly names the assembly of the method that called this one. Its only
            // caller is ConfigureLoggingEngine, so the search runs in this library's folder.
            FileInfo tmFileInfo = new FileInfo(Assembly.GetCallingAssembly().Location);
            FileInfo[] files = tmFileInfo.Directory.GetFiles(fileName);
            FileInfo log4netConf = null;
            // The name has no wildcards, so at most one file matches; an empty result makes the
            // caller use the embedded template.
            if ( files.Length != 0 )
            {
                log4netConf = files[0];
            }
            return log4netConf;
        }
        private static void ConfigureLoggingFromExternalFile(FileInfo log4netConf)
        {
            // Any failure while log4net reads the external file is swallowed, so
            // ConfigureLoggingEngine reports nothing for a bad file.
            try
            {
                if ( log4netConf != null )
                    XmlConfigurator.Configure(log4netConf);
            }
            catch ( Exception )
            {
                ;
            }
        }

        private static void ConfigureLoggingFromResources(string log4netConf, string logLevel, string logPath, string logMaxFileSize, string logMaxRollBackups )
        {
            try
            {
                // Substitution is plain text done before log4net parses the XML, so values go in
                // unescaped.
                log4netConf = log4netConf.Replace(LOG_PATH_PLACEHOLDER, logPath);
                log4netConf = log4netConf.Replace(LOG_LEVEL_PLACEHOLDER, logLevel);
                log4netConf = log4netConf.Replace(LOG_MAX_FILE_SIZE_PLACEHOLDER, logMaxFileSize);
                log4netConf = log4netConf.Replace(LOG_MAX_ROLL_BACKUPS_PLACEHOLDER, logMaxRollBackups);
                // log4net gets the filled template as UTF-8 bytes; errors are swallowed as in the
                // external-file path.
                using ( MemoryStream log4netConfStream = new MemoryStream(Encoding.UTF8.GetBytes(log4netConf)) )
                {
                    XmlConfigurator.Configure(log4netConfStream);
                }
            }
            catch ( Exception )
            {
                ;
            }
        }
        
        class DefaultStrategy : ILoggingUtilsStrategy
        {
            public IList<string> GetLogFilePaths()
            {
                List<string> logFilePaths = new List<string>();
                string logPathRoot = GetLogPath();
                // A missing or unreadable log folder raises a SystemException subclass, which is
                // swallowed and gives an empty list.
                try
                {
                    string[] logFiles = Directory.GetFiles(logPathRoot);
                    foreach( string  logFile in logFiles )
                    {
                        logFilePaths.Add(Path.Combine(logPathRoot, logFile));
                    }
                }
                catch( SystemException ) {}
                return logFilePaths;
            }
        }
    }
    
}
