/*
 * Copies settings from an INI-style config file in the installation directory into application
 * config storage, and can rebuild that file from storage. UpdateConfigFromFile finds the file
 * through the stored installation path, then runs a short list of permanent updaters on every
 * call. It runs the full list only when the file's last-write stamp differs from the stamp kept in
 * storage, and afterwards records the new stamp. Each updater maps one field: Load moves the value
 * from file to storage, and Save moves it back. When any Load in the full pass fails, the file is
 * recreated from storage through every updater's Save. ConfigInitUtil separately fills a
 * configuration model and attaches a writer to it.
 */
using System;
using System.IO;
using System.Resources;
using log4net;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.WS;
using NORSALIO.Common.StringUtils;
using NORSALIO.Common.Utils;
using System.Collections.Generic;
using NORSALIO.Common.CollectionUtils;
using Path = System.IO.Path;

namespace NORSALIO.Config {
    /// <summary>
    /// Default implementation of service that is responsible for updating
    /// settings in registry from config file if any.
    /// </summary>
    public class ConfigFileUpdater : IConfigFileUpdater {
        /// <summary>
        /// File name joined with the installation directory in UpdateConfigFromFile to give the
        /// full config path.
        /// </summary>
        public static readonly string FILE_NAME = "THRU.config";

        /// <summary>
        /// The INI section that every updater is constructed with, so all fields are read from and
        /// written to this one section.
        /// </summary>
        public static readonly string SECTION = "THRUConfiguration";

        /// <summary>
        /// Value name under mainRegistryKey that holds the config file's last-write time as a
        /// FileTime string; ConfigFileUpdated compares the file against it to decide whether the
        /// full pass runs.
        /// </summary>
        public static readonly string CONFIG_FILE_UPDATE_TIME_FIELD = "ConfigFileLastUpdate";

        /// <summary>
        /// Resource source for the comment text appended to the file when Update regenerates it.
        /// </summary>
        private static ResourceManager iniComments = new ResourceManager( "resources.IniComments", typeof( ConfigFileUpdater ).Assembly );
        private static ILog log = LogManager.GetLogger( typeof( ConfigFileUpdater ) );

        private IAppConfigStorage configStorage;

        /// <summary>
        /// Field-level settings are stored under this key; connection and proxy settings go under
        /// connectionsKey below, which CPUpdater extends with a per-server subkey.
        /// </summary>
        protected string mainRegistryKey = "Software\\THRU\\Client";
        protected string connectionsKey = "Software\\THRU\\Client\\Connections";

        public ConfigFileUpdater( IAppConfigStorage configStorage ) {
            this.configStorage = configStorage;
        }

        /// <summary>
        /// Загрузчики полей конфигурации
        /// </summary>
        /// <returns></returns>
        private List<IConfigUpdater> CreateFileChangedUpdaters() {

            // Order matters: ProxyUrlConfigUpdater runs before ProxyModeUpdater, so the proxy mode
            // 3 check reads the url and port that were just loaded. DisableCpEditUpdater and
            // ThruAuthModeUpdater are also in the permanent list, so on a changed file they load
            // twice with the same values. Any Load failure in this list makes Update recreate the
            // file.
            return new List<IConfigUpdater> {
                new RestrictAttachmetsUpdater(mainRegistryKey, SECTION ),

                new CPUpdater(connectionsKey, SECTION),
                new ProxyUrlConfigUpdater(connectionsKey, SECTION),
                new ProxyModeUpdater(connectionsKey, SECTION),
                new ProxyPasswordUpdater(connectionsKey, SECTION, 394797833 ),
                new ProxyLoginUpdater(connectionsKey, SECTION),
                new DisableCpEditUpdater(mainRegistryKey, SECTION),

                new ThruAuthModeUpdater(mainRegistryKey, SECTION ),
                new ThruTicketServerUrlUpdater(connectionsKey, SECTION),

                new DefaultExpirationIntervalUpdater(mainRegistryKey, SECTION),

                new LogLevelUpdater(mainRegistryKey, SECTION, "OutlookLogLevel"),
                new LogLevelUpdater(mainRegistryKey, SECTION, "TmLogLevel"),
                new LogMaxFileSizeUpdater(mainRegistryKey, SECTION, "OutlookLogMaxFileSize"),
                new LogMaxFileSizeUpdater(mainRegistryKey, SECTION, "TmLogMaxFileSize"),
                new LogMaxRollBackupsUpdater(mainRegistryKey, SECTION, "OutlookLogMaxRollBackups"),
                new LogMaxRollBackupsUpdater(mainRegistryKey, SECTION, "TmLogMaxRollBackups")
            };
        }

        /// <summary>
        /// Applied on every call whatever the timestamp says, so the file always governs these
        /// fields; Update runs them with updateFileOnError false, so a failure here never rewrites
        /// the file.
        /// </summary>
        private List<IConfigUpdater> CreatePermanentUpdaters() {
            return new List<IConfigUpdater>() {
                new DisableCpEditUpdater(mainRegistryKey, SECTION),
                new ThruAuthModeUpdater(mainRegistryKey, SECTION ),
                new DebugUpdater(mainRegistryKey, SECTION)
            };
        }


        public void UpdateConfigFromFile() {
            // This is the only failure that UpdateConfigFromFile lets escape. All later errors are
            // logged and swallowed by Update and the helpers.
            string dir = configStorage.GetGlobalParam( new AppParam( mainRegistryKey, "InstallationPath" ), "");
            if( dir == "" )
                throw new Exception( "Installation is corrupted.\r\nPlease reinstall Thru Outlook Edition." );

            string configFilePath = Path.Combine(dir, FILE_NAME);

            // Also true when the comparison itself throws, so an unreadable stamp leads to a full
            // reload rather than a skipped one.
            bool changed = ConfigFileUpdated(configFilePath);
            log.Debug( "Config file updated: " + changed );

            //вначале применяем настройки, которые перезаписываются всегда
            this.Update( this.CreatePermanentUpdaters(), configFilePath, false );

            // The full pass runs only after the permanent pass. For fields in both lists, the full
            // pass's values are the ones left in storage.
            if (changed) {
                this.Update( this.CreateFileChangedUpdaters(), configFilePath, true );

                // The stamp is read after any regeneration in Update, so a file that Update has
                // just rewritten counts as unchanged on the next call.
                UpdateConfigFileModificationTime(configFilePath);
            }
        }


        /// <summary>
        /// Runs every updater's Load against one parsed file and collects failures into a single
        /// flag. When updateFileOnError is set, any failure replaces the file with values saved
        /// back from storage.
        /// </summary>
        private void Update( List<IConfigUpdater> updaters, string filePath,
                                  bool updateFileOnError ) {
            /* Exception could be thrown, in the main logic they are just logged
             * in order to not prevent application from start - because config
             * file is not a vital part of application settings, and should not
             * block the whole system.
             */
            bool error = false;

            // Declared outside the try so the load block can assign it. The regeneration block
            // opens its own IniFile instead.
            IIniFile file;
            #region loading into registry
            try {
                // If the file cannot be opened or parsed, no updater runs at all; the outer catch
                // sets error, which can trigger regeneration.
                file = new IniFile(filePath);

                foreach( IConfigUpdater updater in updaters ) {
                    try {
                        // Each field is isolated by its own try, so one bad value is logged and
                        // flagged without stopping the rest of the fields from loading.
                        updater.Load( file, configStorage );
                    } catch( Exception ex ) {
                        log.Debug( "Can't get config value", ex );
                        error = true;
                    }
                }
            } catch( Exception ex ) {
                log.Error( "Config reading error", ex );
                error = true;
            }
            #endregion

            // Regeneration happens only in the full pass, and only after all loads have been
            // tried. Fields that loaded well are therefore saved back with their new values, and
            // failed fields are saved with whatever storage held before.
            if( error && updateFileOnError ) {
                #region generate file from registry
                try {
                    // File.Create overwrites an existing file with an empty one. Close releases
                    // the handle so that IniFile can open the same path.
                    File.Create( filePath ).Close();
                    IniFile newFile = new IniFile( filePath );

                    foreach( IConfigUpdater updater in updaters ) {
                        try {
                            // A failing Save only drops that field from the new file; the
                            // remaining fields are still written.
                            updater.Save( newFile, configStorage );
                        } catch( Exception ex ) {
                            log.Error( "Can't write config value", ex );
                        }
                    }
                    // The comment is written after all values, taken from the resource entry named
                    // Comment.
                    newFile.WriteComment( iniComments.GetString("Comment") );
                } catch( Exception ex ) {
                    log.Error( "Config writing error", ex );
                }
                #endregion
            }
        }


        /// <summary>
        /// Compares the stamp taken from the file's last-write time with the stamp kept in storage.
        /// It returns true on any difference, including a first run where storage yields the empty
        /// default.
        /// </summary>
        public bool ConfigFileUpdated( string filePath ) {
            try {
                string fileLastUpdate = GetFileLastUpdate(filePath);
                // Read with GetParam, while the installation path above is read with
                // GetGlobalParam; UpdateConfigFileModificationTime writes back through the
                // matching SetParam.
                string registryLastUpdate = configStorage.GetParam(new AppParam(mainRegistryKey, CONFIG_FILE_UPDATE_TIME_FIELD),"");
                return !fileLastUpdate.Equals( registryLastUpdate );
            } catch( Exception ex ) {
                log.Error( "Config not available", ex );
                // Treating an error as a change makes the caller attempt a full load, and possibly
                // a regeneration, rather than silently skip the file.
                return true;
            }
        }

        /// <summary>
        /// Failure is only logged, so the stored stamp stays stale and the next call will see a
        /// mismatch and repeat the full pass.
        /// </summary>
        public void UpdateConfigFileModificationTime( string filePath ) {
            try {
                configStorage.SetParam(new AppParam(mainRegistryKey, CONFIG_FILE_UPDATE_TIME_FIELD),GetFileLastUpdate(filePath));
            } catch( Exception ex ) {
                log.Error( "Can't update config modification time", ex );
            }
        }

        private static string GetFileLastUpdate( string filePath ) {
            // ToFileTime gives the count of 100-nanosecond ticks as a long, and its decimal string
            // is compared exactly, so any rewrite of the file alters the stamp.
            return File.GetLastWriteTime( filePath ).ToFileTime().ToString();
        }
    }


    /// <summary>
    /// загрузчик поля признака настроек вложений
    /// </summary>
    public class RestrictAttachmetsUpdater : IConfigUpdater {
        public static readonly String ATTACHMENTS_FIELD = "AttachmentOption";
        private string iniSection;
        private string rootRegistryKey;

        public RestrictAttachmetsUpdater( String rootRegistryKey, String iniSection ) {
            this.rootRegistryKey = rootRegistryKey;
            this.iniSection = iniSection;
        }
        public void Load( IIniFile file, IAppConfigStorage storage ) {
            // Convert.ToBoolean accepts True or False in any letter case and throws
            // FormatException on other text, which Update records as a load error.
            bool value = Convert.ToBoolean(file.ReadValue(iniSection, ATTACHMENTS_FIELD));
            // Passing the value through bool stores it in the normalised True or False form,
            // whatever letter case the file used.
            storage.SetParam(new AppParam(rootRegistryKey, "AttachmentOption"),Convert.ToString(value));
        }

        public void Save( IniFile file, IAppConfigStorage storage ) {
            // A missing stored value defaults to false, so the regenerated file always carries
            // this field.
            bool value = Convert.ToBoolean(storage.GetParam(new AppParam(rootRegistryKey, "AttachmentOption"), bool.FalseString));
            file.WriteValue( iniSection, ATTACHMENTS_FIELD, value.ToString() );
        }
    }

    /// <summary>
    /// Загрузчик поля 
    /// Связывющегополя  конфигурации и внутреннего хранилища общих настроек 
    /// 
    /// URL thru server паолючения
    /// </summary>
    public class CPUpdater : IConfigUpdater {
        public static readonly String SERVER_OPTION = "THRUServerUrl";

        private String iniSection;

        private String rootRegistryKey;

        public CPUpdater( String rootRegistryKey, String iniSection ) {
            this.rootRegistryKey = rootRegistryKey;
            this.iniSection = iniSection;

        }
        public void Load( IIniFile file, IAppConfigStorage storage ) {

            // A missing or empty URL throws, which in the full pass marks an error and leads to
            // the file being rebuilt from storage.
            String url = file.ReadValue( iniSection, SERVER_OPTION );
            if( Is.NullOrEmpty( url ) )
                throw new ArgumentException( "thru server url empty" );
            Uri uri = new Uri( With.Schema( url, "https://" ) );
            // The key is built from connection parameters holding only the URL. Its string form
            // both names the default server and forms the subkey under which that server's URL is
            // stored.
            ServerKey sk = new ServerKey( new ConnectionParameters(uri.ToString(),"","") );
            storage.SetParam( new AppParam( rootRegistryKey, "DefaultServer" ), sk.ToString() );
            // Two writes are needed: DefaultServer points to the subkey, and ServerURL inside the
            // subkey holds the address. Save follows that pointer in reverse.
            storage.SetParam( new AppParam( rootRegistryKey + @"\" + sk.ToString(), "ServerURL" ), uri.ToString() );

        }


        public void Save( IniFile file, IAppConfigStorage storage ) {

            // The server key is read first because the URL lives in a subkey named after it.
            String dskey = storage.GetParam( new AppParam( rootRegistryKey, "DefaultServer" ), "" );
            String url = storage.GetParam( new AppParam( rootRegistryKey + @"\" + dskey, "ServerURL" ), "" );
            file.WriteValue( iniSection, SERVER_OPTION, url );
        }
    }

    /// <summary>
    /// загрузчик для поля режима работы с прокси
    /// допустимые значения от 1 до 3, по умолчанию 1
    /// 3 - использовать настройку прокси из конфиг файла
    /// </summary>
    public class ProxyModeUpdater : IConfigUpdater {
        public static readonly String PROXY_MODE = "ProxyMode";
        public const string DEFAULT_MODE = "1";
        private String iniSection;

        private String rootRegistryKey;

        public ProxyModeUpdater( String rootRegistryKey, String iniSection ) {
            this.rootRegistryKey = rootRegistryKey;
            this.iniSection = iniSection;

        }

        public void Load( IIniFile file, IAppConfigStorage storage ) {
            // int.Parse throws on a missing or non-numeric value, which counts as a load error.
            // Numbers outside 1 to 3 are stored as DEFAULT_MODE, so a mode of 5 is stored as 1.
            int proxyMode = int.Parse( file.ReadValue( iniSection, PROXY_MODE ) );

            if( proxyMode >= 1 && proxyMode <= 3 ) {
                // если стоит прокси из конфиг файла и задано невалидное прокси
                if( proxyMode == 3 ) {
                    // Mode 3 is only kept when the proxy address already in storage parses.
                    // Otherwise it falls back to 1, so a mode of 3 with a bad address is stored as
                    // 1.
                    if( !IsValidProxy( storage ) ) {
                        proxyMode = int.Parse( DEFAULT_MODE );
                    }
                }
                storage.SetParam( new AppParam( rootRegistryKey, "ProxyMode" ), proxyMode.ToString() );
            } else {
                storage.SetParam( new AppParam( rootRegistryKey, "ProxyMode" ), DEFAULT_MODE );
            }
        }

        /// <summary>
        /// Checks the ProxyUrl and ProxyPort pair that ProxyUrlConfigUpdater stores. Any exception
        /// from building the Uri is treated as an invalid proxy rather than passed on.
        /// </summary>
        private bool IsValidProxy( IAppConfigStorage storage ) {
            string url = storage.GetParam( new AppParam( rootRegistryKey, "ProxyUrl" ), "" );
            string port = storage.GetParam( new AppParam( rootRegistryKey, "ProxyPort" ), "" );
            try {
                return new Uri( With.Schema( url + ":" + port, "http://" ) ).IsAbsoluteUri;
            } catch( Exception ) {
                return false;
            }
        }


        public void Save( IniFile file, IAppConfigStorage storage ) {
            // Save applies the same 1 to 3 range as Load; an empty or non-numeric stored value
            // makes int.Parse throw, and Update logs that field and moves on.
            int proxyMode = int.Parse( storage.GetParam( new AppParam( rootRegistryKey, "ProxyMode" ), "" ) );
            if( proxyMode >= 1 && proxyMode <= 3 ) {
                file.WriteValue( iniSection, PROXY_MODE, proxyMode.ToString() );
            } else {
                file.WriteValue( iniSection, PROXY_MODE, DEFAULT_MODE.ToString() );
            }
        }
    }
    /// <summary>
    /// загрузчик поля с прокси урл
    /// </summary>
    public class ProxyUrlConfigUpdater : IConfigUpdater {
        public static readonly String PROXY_URL = "ProxyUrl";
        private String iniSection;

        private String rootRegistryKey;

        public ProxyUrlConfigUpdater( String rootRegistryKey, String iniSection ) {
            this.rootRegistryKey = rootRegistryKey;
            this.iniSection = iniSection;

        }
        public void Load( IIniFile file, IAppConfigStorage storage ) {
            // The file holds a single URL, and Load splits it into host-plus-path and port, stored
            // as two separate values.
            String proxyUrl = file.ReadValue( iniSection, PROXY_URL );

            Uri uri = new Uri( With.Schema( proxyUrl, "http://" ) );
            string url = uri.Host + ( uri.PathAndQuery == "/" ? "" : uri.PathAndQuery );
            storage.SetParam( new AppParam( rootRegistryKey, "ProxyUrl" ), url );

            int port = uri.Port;
            storage.SetParam( new AppParam( rootRegistryKey, "ProxyPort" ), port.ToString() );
        }

        public void Save( IniFile file, IAppConfigStorage storage ) {
            string url = storage.GetParam( new AppParam( rootRegistryKey, "ProxyUrl" ), "" );
            string port = storage.GetParam( new AppParam( rootRegistryKey, "ProxyPort" ), "" );
            try {
                Uri uri = new Uri( With.Schema( url, "http://" ) );
                url = uri.Scheme + "://" + uri.Host + ":" + port + uri.PathAndQuery;
                file.WriteValue( iniSection, PROXY_URL, url );
            } catch( Exception ) {
            }
        }
    }

    /// <summary>
    /// загрузчик поля с паролем
    /// пароль хранится в хранилище в закодированном виде
    /// </summary>
    public class ProxyPasswordUpdater : IConfigUpdater {
        private const string PROXY_PWD = "ProxyCredentials";

        private String iniSection;

        private String rootRegistryKey;
        /// <summary>
        /// Key passed to SimpleStringEncoder on both load and save; its value comes from the
        /// constructor argument.
        /// </summary>
        private int sipherKey = 0;
        


        public ProxyPasswordUpdater( String rootRegistryKey, String iniSection, int sipherKey ) {
            this.rootRegistryKey = rootRegistryKey;
            this.iniSection = iniSection;
            this.sipherKey = sipherKey;
        }
        public void Load( IIniFile file, IAppConfigStorage storage ) {
            String proxyPass = file.ReadValue( iniSection, PROXY_PWD );

            // An empty password in the file leaves any previously stored password untouched
            // instead of clearing it.
            if( proxyPass != "" ) {
                // The file holds plain text and storage holds the encoded form, so Save must
                // decode with the same key that Load used to encode.
                proxyPass = SimpleStringEncoder.Encode( proxyPass, sipherKey );
                storage.SetParam( new AppParam( rootRegistryKey, PROXY_PWD ), proxyPass );
            }
        }

        public void Save( IniFile file, IAppConfigStorage storage ) {
            // The password is written back only when RequireAuth is true. That flag is set by
            // ProxyLoginUpdater.Load from whether a login was given.
            String temp = storage.GetParam( new AppParam( rootRegistryKey, "RequireAuth" ), "" );
            //return no need to write password
            bool requireAuth = !Is.NullOrEmpty( temp ) && Boolean.Parse( temp );
            if( requireAuth ) {
                string proxyPass = storage.GetParam( new AppParam( rootRegistryKey, PROXY_PWD ), "" );
                proxyPass = SimpleStringEncoder.Decode( proxyPass, sipherKey );
                file.WriteValue( iniSection, PROXY_PWD, proxyPass );
            }
        }
    }
    /// <summary>
    /// загрузчик поля с логином пароля
    /// </summary>
    public class ProxyLoginUpdater : IConfigUpdater {

        private const string PROXY_LOGIN = "ProxyLogin";
        private String iniSection;

        private String rootRegistryKey;



        public ProxyLoginUpdater(String rootRegistryKey, String iniSection ) {
            this.rootRegistryKey = rootRegistryKey;
            this.iniSection = iniSection;
        }
        public void Load( IIniFile file, IAppConfigStorage storage ) {
            String proxyLogin = file.ReadValue( iniSection, PROXY_LOGIN );
            // RequireAuth is derived from the login alone: any non-empty login turns it on, and an
            // empty one turns it off.
            if( proxyLogin != "" )
                storage.SetParam( new AppParam( rootRegistryKey, "RequireAuth" ), bool.TrueString) ;
            else
                storage.SetParam( new AppParam( rootRegistryKey, "RequireAuth"),bool.FalseString);

           // The login is always stored, even when empty, so a file without a login clears the one
           // kept before.
           storage.SetParam( new AppParam( rootRegistryKey, PROXY_LOGIN ),proxyLogin);
        }

        public void Save( IniFile file, IAppConfigStorage storage ) {
            string requireAuthStr = storage.GetParam( new AppParam( rootRegistryKey, "RequireAuth" ), "" );
            // RequireAuth is parsed here with Boolean.Parse on the stored string, which takes the
            // True or False form written by Load.
            bool requireAuth = Boolean.Parse( requireAuthStr );
            //no need to write login
            if( requireAuth ) {
                string proxyLogin = storage.GetParam( new AppParam( rootRegistryKey, PROXY_LOGIN ), "" );
                if( proxyLogin != "" )
                    file.WriteValue( iniSection, PROXY_LOGIN, proxyLogin );
            }
        }
    }

    /// <summary>
    /// Загрузчик
    /// Поля запрещение редактирования параметров подключения
    /// </summary>
    public class DisableCpEditUpdater : IConfigUpdater {

        public static readonly String SERVER_OPTION = "DisableCPEdit";

        private String iniSection;
        private String rootRegistryKey;

        public DisableCpEditUpdater( String rootRegistryKey, String iniSection ) {
            this.rootRegistryKey = rootRegistryKey;
            this.iniSection = iniSection;
        }
        public void Load( IIniFile file, IAppConfigStorage storage ) {
            String str = file.ReadValue( iniSection, SERVER_OPTION );
            // A missing or empty value means false. Because this updater is in the permanent list,
            // removing the field from the file resets the stored flag to False on the next call.
            bool disableCp = !Is.NullOrEmpty( str ) && Convert.ToBoolean( str );
            storage.SetParam(new AppParam( rootRegistryKey, "DisableCPEdit"), disableCp.ToString() );
        }


        public void Save( IniFile file, IAppConfigStorage storage ) {
            string str = storage.GetParam(new AppParam( rootRegistryKey, "DisableCPEdit"),bool.FalseString);
            // Only a non-default value is written back, so a regenerated file omits the field when
            // editing is allowed.
            if( str == bool.FalseString )//если запрет редактирования не задан можно не проставлять дефолтовное значение в файл конфигурации
                return;
            file.WriteValue( iniSection, SERVER_OPTION, str );
        }
    }

    /// <summary>
    /// загрузчик для типа аутентификации на сервере THRU
    /// </summary>
    public class ThruAuthModeUpdater : IConfigUpdater {

        public static readonly String KEY = "AuthMode";

        private String iniSection;

        private String rootRegistryKey;


        public ThruAuthModeUpdater( String rootRegistryKey, String iniSection ) {
            this.rootRegistryKey = rootRegistryKey;
            this.iniSection = iniSection;
        }

        public void Load( IIniFile file, IAppConfigStorage storage ) {
            string thruAuthModeStr = file.ReadValue( iniSection, KEY );
            // An empty value selects PASSWORD_BASED. Any other text goes through
            // ThruAuthModeConvert, and the result is stored as the enum's integer value.
            ThruAuthMode thruAuthMode = Is.NullOrEmpty( thruAuthModeStr ) ? ThruAuthMode.PASSWORD_BASED :
                ThruAuthModeConvert.FromString( thruAuthModeStr );
            storage.SetParam( new AppParam( rootRegistryKey, "AuthMode" ), ( (int)thruAuthMode ).ToString() );
        }


        public void Save( IniFile file, IAppConfigStorage storage ) {
            // A missing stored value defaults to 0. Integers outside 0 to 1 fall back to
            // PASSWORD_BASED, and PASSWORD_BASED is never written, so only a stored value of 1
            // reaches the file, in its string form.
            string thruAuthModeStr = storage.GetParam( new AppParam( rootRegistryKey, "AuthMode" ), "0" );
            int intVal = Convert.ToInt32( thruAuthModeStr );
            ThruAuthMode thruAuthMode = ThruAuthMode.PASSWORD_BASED;
            if( ( intVal >= 0 ) && ( intVal <= 1 ) ) thruAuthMode = (ThruAuthMode)intVal;
            if( thruAuthMode == ThruAuthMode.PASSWORD_BASED ) return;
            file.WriteValue( iniSection, KEY, ThruAuthModeConvert.ToString( thruAuthMode ) );
        }
    }

    /// <summary>
    /// Загрузчик
    /// поля адрес ticket сервера
    /// </summary>
    public class ThruTicketServerUrlUpdater : IConfigUpdater  {

        public static readonly String KEY = "TicketServerUrl";


        private String iniSection;
        private String rootRegistryKey;


        public ThruTicketServerUrlUpdater( String rootRegistryKey, String iniSection ) {
            this.rootRegistryKey = rootRegistryKey;
            this.iniSection = iniSection;
        }

        public void Load( IIniFile file, IAppConfigStorage storage ) {
            string url = file.ReadValue( iniSection, KEY );
            // A missing URL throws, so in the full pass it marks an error and triggers
            // regeneration of the file.
            if( Is.NullOrEmpty( url ) )
                throw new ArgumentException( "ticket server url emty" );

            Uri uri = new Uri( With.Schema( url, "http://" ) );
            storage.SetParam( new AppParam( rootRegistryKey, "TicketServerUrl" ), uri.ToString() );

        }
        public void Save( IniFile file, IAppConfigStorage storage ) {
            string url = storage.GetParam( new AppParam( rootRegistryKey, "TicketServerUrl" ), "" );
            // An empty stored URL is skipped so the regenerated file has no empty field.
            if( Is.NullOrEmpty( url ) ) return;
            file.WriteValue( iniSection, KEY, url );
        }
    }


    /// <summary>
    /// загрузчик для срока на который создается новая сессия
    /// </summary>
    public class DefaultExpirationIntervalUpdater : IConfigUpdater {
        public static readonly String EXPIRATION_INTERVAL = "DefaultExpirationInterval";
        public const string DEFAULT_EXPIRATION_INTERVAL = "7";
        private String iniSection;

        private String rootRegistryKey;

        public DefaultExpirationIntervalUpdater( String rootRegistryKey, String iniSection ) {
            this.rootRegistryKey = rootRegistryKey;
            this.iniSection = iniSection;

        }

        public void Load( IIniFile file, IAppConfigStorage storage ) {
            // Values from 1 to 365 are kept and others become 7, so 0 or 400 is stored as 7.
            // Non-numeric text makes int.Parse throw, which counts as a load error.
            int expirationInterval = int.Parse( file.ReadValue( iniSection, EXPIRATION_INTERVAL ) );

            if( expirationInterval >= 1 && expirationInterval <= 365 ) {
                storage.SetParam( new AppParam( rootRegistryKey, "DefaultExpirationInterval" ), expirationInterval.ToString() );
            } else {
                storage.SetParam( new AppParam( rootRegistryKey, "DefaultExpirationInterval" ), DEFAULT_EXPIRATION_INTERVAL );
            }
        }


        public void Save( IniFile file, IAppConfigStorage storage ) {
            // Save applies the same 1 to 365 range. An empty stored value makes int.Parse throw,
            // and Update logs it and skips this field.
            int expirationInterval = int.Parse( storage.GetParam( new AppParam( rootRegistryKey, "DefaultExpirationInterval" ), "" ) );
            if( expirationInterval >= 1 && expirationInterval <= 365 ) {
                file.WriteValue( iniSection, EXPIRATION_INTERVAL, expirationInterval.ToString() );
            } else {
                file.WriteValue( iniSection, EXPIRATION_INTERVAL, DEFAULT_EXPIRATION_INTERVAL );
            }
        }
    }
   

    /// <summary>
    /// Загрузчик
    /// Уровня логирования 
    /// в зарезервированном разделе конфигурации.
    /// Устанавливается в DEBUG, если считать не удалось
    /// </summary>
    public class LogLevelUpdater : IConfigUpdater {
        private String iniSection;

        private String rootRegistryKey;
        private string key;
        public LogLevelUpdater(String rootRegistryKey, String iniSection, String key) {
            this.rootRegistryKey = rootRegistryKey;
            this.iniSection = iniSection;
            this.key = key;
        }

        public void Load(IIniFile file, IAppConfigStorage storage) {
            try {
                // Any exception, whether from reading the file or from correcting the level, falls
                // back to storing DEBUG, so this updater never raises a load error.
                String logLevel = LoggingUtils.CorrectLogLevel(file.ReadValue(iniSection, key));
                storage.SetParam(new AppParam(rootRegistryKey, key), logLevel);
            } catch (Exception) {
                storage.SetParam(new AppParam(rootRegistryKey, key), "DEBUG");
            }
        }

        public void Save(IniFile file, IAppConfigStorage storage) {
            // The stored level is corrected before it is checked, and the default level is not
            // written back.
            string logLevel = LoggingUtils
                .CorrectLogLevel(storage.GetParam(new AppParam(rootRegistryKey, key), ""));
            //not  need to write deafult value
            if (LoggingUtils.IsDefaultLogLevel(logLevel)) return;
            file.WriteValue(iniSection, key, logLevel);
        }
    }

    /// <summary>
    /// Загрузчик
    /// Максимального размера лога 
    /// в зарезервированном разделе конфигурации.
    /// По умолчанию устанавливается в 300KB
    /// </summary>
    public class LogMaxFileSizeUpdater : IConfigUpdater {

        private String iniSection;
        private String rootRegistryKey;

        private string key;


        public LogMaxFileSizeUpdater(String rootRegistryKey, String iniSection, String key) {
            this.rootRegistryKey = rootRegistryKey;
            this.iniSection = iniSection;
            this.key = key;
        }

        public void Load(IIniFile file, IAppConfigStorage storage) {
            try {
                String logMaxFileSize = file.ReadValue(iniSection, key);
                // An empty value becomes 300KB; any other text is stored verbatim without checking
                // its format.
                if (logMaxFileSize==""){
                    logMaxFileSize="300KB";
                }
                storage.SetParam(new AppParam(rootRegistryKey, key), logMaxFileSize);
            } catch (Exception) {
                storage.SetParam(new AppParam(rootRegistryKey, key), "300KB");
            }
        }

        public void Save(IniFile file, IAppConfigStorage storage) {
            // Only a value other than the literal 300KB is written, so the default stays out of
            // the regenerated file.
            string logMaxFileSize = storage.GetParam(new AppParam(rootRegistryKey, key), "");
            //not need to write default value
            if (logMaxFileSize =="300KB") return;
            file.WriteValue(iniSection, key, logMaxFileSize);
        }
    }

    /// <summary>
    /// Загрузчик
    /// числа резервных лог файлов
    /// в зарезервированном разделе конфигурации.
    /// По умолчанию устанавливается в 1
    /// </summary>
    public class LogMaxRollBackupsUpdater : IConfigUpdater {
        private String iniSection;
        private String rootRegistryKey;

        private string key;
        public LogMaxRollBackupsUpdater(String rootRegistryKey, String iniSection, String key) {
            this.rootRegistryKey = rootRegistryKey;
            this.iniSection = iniSection;
            this.key = key;
        }

        public void Load(IIniFile file, IAppConfigStorage storage) {
            int value;
            try {
                // Parse failure is mapped to -1 so that it takes the same fallback branch as a
                // negative number.
                value = int.Parse(file.ReadValue(iniSection, key));
            } catch {
                value = -1;
            }
            // Zero and positive counts are kept, and anything else becomes 1. For example, 0 is
            // stored as 0, while -3 or abc is stored as 1.
            if (value >= 0) {
                storage.SetParam(new AppParam(rootRegistryKey, key), value.ToString());
            } else {
                storage.SetParam(new AppParam(rootRegistryKey, key), "1");
            }
        }

        public void Save(IniFile file, IAppConfigStorage storage) {
            // The stored text is compared exactly against 1 and written verbatim otherwise,
            // without parsing it.
            string logMaxRollBackup =storage.GetParam(new AppParam(rootRegistryKey, key), "");
            //not need to write default value
            if (logMaxRollBackup == "1") return;
            file.WriteValue(iniSection, key, logMaxRollBackup);
        }
    }

    /// <summary>
    /// загрузчик параметров для отладки
    /// </summary>
    public class DebugUpdater : IConfigUpdater {
        public static readonly String DEBUG_FIELD = "DebugParams";
        
        private readonly String rootRegistryKey;
        private readonly String iniSection;

        public DebugUpdater(String rootRegistryKey, String iniSection) {
            this.rootRegistryKey = rootRegistryKey;
            this.iniSection = iniSection;
        }
        public void Load(IIniFile file, IAppConfigStorage storage) {
            // Stored verbatim, even when empty. Because this is a permanent updater, the file's
            // value replaces storage on every call.
            string debugVal = file.ReadValue(this.iniSection, DEBUG_FIELD);
            storage.SetParam(new AppParam(this.rootRegistryKey, "DebugParams"), debugVal);
        }

        public void Save(IniFile file, IAppConfigStorage storage) {
            string str = storage.GetParam(new AppParam(this.rootRegistryKey, "DebugParams"), "");
            // Only a non-empty value is written back, so a regenerated file has no empty
            // DebugParams entry.
            if (!Is.NullOrEmpty(str)) {
                file.WriteValue(this.iniSection, DEBUG_FIELD, str);
            }
        }
    }
    /// <summary>
    /// Инициализация автомата конфигурации параметров приложения
    /// </summary>
    public class ConfigInitUtil {
        /// <summary>
        /// All three collaborators come from the locator. The model is filled by the loader first,
        /// and only afterwards is the writer attached to it together with a new
        /// RegistryAppConfigStorage.
        /// </summary>
        public static void InitConfigModel( NORSALIO.Framework.IServiceLocator locator ) {
            IWritableConfigurationModel cfgModel = locator.GetObject<IWritableConfigurationModel>();

            IConfigurationModelLoader configurationLoader = locator.GetObject<IConfigurationModelLoader>();
            configurationLoader.LoadConfigurationModel( cfgModel );

            IConfigurationModelWriter configurationWriter = locator.GetObject<IConfigurationModelWriter>();

            configurationWriter.AttachToModel( cfgModel, new RegistryAppConfigStorage() );
        }
    }
}
