/*
 * Holds the Outlook add-in's settings as properties, with defaults declared through
 * DefaultConfigValue attributes, and derives file paths from the installation folder. Some getters
 * normalise what they return: the distribution folder name, the cache reload interval and the
 * debug parameters. ModifableConfigManager adds an edit-then-commit layer. It is itself the
 * editable copy and keeps a second ConfigurationManager as the committed one, copying properties
 * between the two on apply or discard. AddinRegistryProperiesMap ties property names, given as
 * strings, to registry value names.
 */
using NORSALIO.Config;
using NORSALIO.Common;
using System.Collections.Generic;
using System.IO;
using System;

namespace NORSALIO.Outlook.Main.Config
{
    public class ConfigurationManager : ConfigurationModel
    {
        /// <summary>
        /// Upper bound for DistCacheReloadInterval. A stored value above it, or one that is zero or
        /// negative, is replaced by DEFAULT_CACHE_INTERVAL when read.
        /// </summary>
        const int MAX_CACHE_INTERVAL = 999;
        public const int DEFAULT_CACHE_INTERVAL = 5;

        public const int DEFAULT_EXPIRATION_INTERVAL = 7;

        const string FOLDER_NAME = "folder.html";

        private readonly IOutlookUtils outlookUtils;

        private string myDistribFolderName = "";
        private string myDistribFolderEntryId = "";
        private string installationPath = "";
        private bool distPreviewPaneStatus = true;
        private bool notifyOnCloseField = true;
        private bool restrictStandartAttachment = false;
        private int expirationInterval = DEFAULT_EXPIRATION_INTERVAL;
        private int distCacheReloadInterval = DEFAULT_CACHE_INTERVAL;
        protected string mainRegistryKey = @"Software\THRU\Client";
        private string debugParams = string.Empty;
        /// <summary>
        /// Trimmed, lower-cased entries of DebugParams, rebuilt by its setter and searched by
        /// DebugParamEnabled.
        /// </summary>
        private List<string> debugParamsAsString = new List<string>();

        public ConfigurationManager(IOutlookUtils outlookUtils)
        {
            this.outlookUtils = outlookUtils;
        }
        [DefaultConfigValue("Sent THRU")]
        public string MyDistribFolderName
        {
            // Both directions pass through CorrectSentTHRUFolderName, so a rejected name is
            // reported as the default whenever it is read.
            get { return CorrectSentTHRUFolderName(myDistribFolderName); }
            set { myDistribFolderName = CorrectSentTHRUFolderName(value); }
        }

        /// <summary>
        /// Returns the value unchanged when SentTHRUNameChecker accepts it, otherwise the literal
        /// "Sent THRU", which matches the attribute default above.
        /// </summary>
        private static string CorrectSentTHRUFolderName(string value)
        {
            if (SentTHRUNameChecker.ValidFolderName(value))
                return value;
            return "Sent THRU";
        }

        [DefaultConfigValue(null)]
        public string MyDistribFolderEntryId
        {
            get { return myDistribFolderEntryId; }
            set { myDistribFolderEntryId = value; }
        }

        public string MyDistribFolderPageUrl
        {
            get
            {
                // With an empty InstallationPath, Path.Combine yields just "folder.html", a
                // relative path; the two form paths below behave the same way.
                return Path.Combine(InstallationPath, FOLDER_NAME);
            }

        }
        public string InstallationPath
        {
            get { return installationPath; }
            set { installationPath = value; }
        }
        public string NORSALIOFormPath
        {
            get
            {
                return Path.Combine(InstallationPath,
                    "THRUForm.oft");
            }
        }
        public string NORSALIOEditFormPath
        {
            get
            {
                return Path.Combine(InstallationPath,
                    "THRUEditForm.oft");
            }
        }
        [DefaultConfigValue(true)]
        public bool DistPreviewPaneStatus
        {
            get { return distPreviewPaneStatus; }
            set { distPreviewPaneStatus = value; }
        }

        [DefaultConfigValue(true)]
        public bool NotifyOnCloseNORSALIOEditForm
        {
            get { return notifyOnCloseField; }
            set { notifyOnCloseField = value; }
        }

        [DefaultConfigValue(false)]
        public bool RestrictStandardAttachments
        {
            get { return restrictStandartAttachment; }
            set { restrictStandartAttachment = value; }
        }

        [DefaultConfigValue(DEFAULT_EXPIRATION_INTERVAL)]
        public int DefaultExpirationInterval
        {
            get { return expirationInterval; }
            set { expirationInterval = value; }
        }

        [DefaultConfigValue(DEFAULT_CACHE_INTERVAL)]
        public int DistCacheReloadInterval
        {
            get
            {
                // The getter also writes back. After storing 0 or 1000, a read resets the field to
                // 5 and returns 5, while 1 or 999 is returned as stored.
                if (distCacheReloadInterval <= 0 || distCacheReloadInterval > MAX_CACHE_INTERVAL)
                    distCacheReloadInterval = DEFAULT_CACHE_INTERVAL;
                return distCacheReloadInterval;
            }
            set{ distCacheReloadInterval = value; }
        }

        [DefaultConfigValue("")]
        public string DebugParams
        {
            get { return debugParams.ToLower(); }
            set
            {
                // A null value becomes empty so that the getter's ToLower has a string to work on.
                debugParams = value ?? string.Empty;
                // Splits the lower-cased text from the getter, not the raw value, so " TestSearch,
                // Foo" becomes ["testsearch", "foo"]. An empty value gives one empty entry, which
                // no enum name matches.
                debugParamsAsString = new List<string>(DebugParams.Split(',')).ConvertAll<string>(s => s.Trim());
            }
        }

        /// <summary>
        /// Compares the lower-cased enum name with the parsed list. TestSearch counts as enabled
        /// without any setting when outlookUtils.Version is OLVersion.OL2007.
        /// </summary>
        public bool DebugParamEnabled(DebugParams param)
        {
            if (param.ToString() == "TestSearch" && outlookUtils.Version == OLVersion.OL2007)
                return true;

            return debugParamsAsString.Contains(param.ToString().ToLower());
        }

        public bool SpellcheckEnabled
        {
            get
            {
                // Reads the Check value under the Outlook spelling options key for
                // outlookUtils.VersionString on every access. A missing value falls back to "0",
                // and text that Convert.ToInt32 cannot parse counts as 0, so only a value of
                // exactly 1 enables spellchecking.
                RegistryAppConfigStorage registryStorage = new RegistryAppConfigStorage();
                string path = string.Format(@"Software\Microsoft\Office\{0}\Outlook\Options\Spelling",
                    outlookUtils.VersionString);
                string paramValue = registryStorage.GetParam(
                    new AppParam(path, "Check"), "0");
                
                int intValue;
                try
                {
                    intValue = Convert.ToInt32(paramValue);
                }
                catch (Exception)
                {
                    intValue = 0;
                }
                
                return intValue == 1;
            }
        }
    }


    /// <summary>
    /// Editable settings. Changes made through this instance stay local until ApplyChanges copies
    /// them into innerModel, and DiscardChanges copies innerModel back over them.
    /// </summary>
    public class ModifableConfigManager : ConfigurationManager,
        IConfigurationManager, IWritableConfigurationModel
    {

        /// <summary>
        /// Separate instance, built with the same outlookUtils, that holds the committed values.
        /// </summary>
        ConfigurationManager innerModel;
        PropertiesUtil util = new PropertiesUtil();

       
        public ModifableConfigManager(IOutlookUtils outlookUtils)
            : base(outlookUtils)
        {
            innerModel = new ConfigurationManager(outlookUtils);
        }

        public void ApplyChanges()
        {
            // Copies from this instance into innerModel, then passes the map returned by the copy,
            // keyed by string with a pair of values, to FireParameterChanged.
            Dictionary<string, CollectionUtils.Pair<object, object>> diff = util.CopyProperties(this, innerModel);
            FireParameterChanged(diff);
        }

        public void DiscardChanges()
        {
            // Reverse direction; no event is raised here.
            util.CopyProperties(innerModel, this);
        }

        /// <summary>
        /// Re-declared with new so the inherited ProxyConfig can be read and written through this
        /// type; both accessors go straight to the base.
        /// </summary>
        public new ProxyConfig ProxyConfig
        {
            get { return base.ProxyConfig; }
            set { base.ProxyConfig = value; }
        }

        /// <summary>
        /// Write-only through IWritableConfigurationModel; the value lands on the inherited
        /// TicketServerUrl.
        /// </summary>
        string IWritableConfigurationModel.TicketServerUrl
        {
            set { base.TicketServerUrl = value; }
        }
    }
    public class AddinRegistryProperiesMap : NORSALIO.Config.RegistryPropertiesMap
    {
        public AddinRegistryProperiesMap()
        {
            // Each call links a property name, given as a string, to a registry value name.
            // Several names differ, such as DistPreviewPaneStatus stored as PreviewPane and
            // DistCacheReloadInterval as DistReloadTimeout. The string must be kept equal to the
            // property name when a property is renamed.
            AssociatePropertyWithKey("MyDistribFolderName",
                new PropertyKey("", "MyDistribFolderName"));
            AssociatePropertyWithKey("MyDistribFolderEntryId",
               new PropertyKey("", "MyDistribFolderEntryID"));
            AssociatePropertyWithKey("InstallationPath",
              new PropertyKey("", "InstallationPath", true));
            AssociatePropertyWithKey("DistPreviewPaneStatus",
               new PropertyKey("", "PreviewPane"));
            AssociatePropertyWithKey("NotifyOnCloseNORSALIOEditForm",
              new PropertyKey("", "LocalSaveNotifications"));
            AssociatePropertyWithKey("RestrictStandardAttachments",
              new PropertyKey("", "AttachmentOption"));
            AssociatePropertyWithKey("DistCacheReloadInterval",
              new PropertyKey("", "DistReloadTimeout"));
            AssociatePropertyWithKey("DefaultExpirationInterval",
              new PropertyKey("", "DefaultExpirationInterval"));
            AssociatePropertyWithKey("WarnOnNewExplorer",
              new PropertyKey("", "NewExplorerNotifications"));
            AssociatePropertyWithKey("WarnOnNewExplorerCom",
                new PropertyKey("", "NewExplorerNotificationsCom"));            
            AssociatePropertyWithKey("DebugParams", new PropertyKey("", "DebugParams"));
        }
    }
}
