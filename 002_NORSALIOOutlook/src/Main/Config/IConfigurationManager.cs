/*
 * Add-in settings layered on IWritableConfigurationModel: distribution folder name, entry id and
 * page URL, installation and form paths, preview-pane and notification flags, cache reload and
 * expiration intervals, proxy and spellcheck settings.
 */
using NORSALIO.Config;

namespace NORSALIO.Outlook.Main.Config
{
    public interface IConfigurationManager  : IWritableConfigurationModel
    {
        string MyDistribFolderName { get; set; }

        string MyDistribFolderPageUrl { get; }

        string InstallationPath { get; }

        string NORSALIOFormPath { get; }

        string NORSALIOEditFormPath { get; }

        bool DistPreviewPaneStatus { get; set; }

        bool NotifyOnCloseNORSALIOEditForm { get; set; }

        int DistCacheReloadInterval { get; set; }

        bool RestrictStandardAttachments { get; }

        string MyDistribFolderEntryId { get; set; }

        int DefaultExpirationInterval { get; set; }

        ProxyConfig ProxyConfig { get; set; }

        bool SpellcheckEnabled { get; }

        /// <summary>
        /// Debug switches are held as one string, while DebugParamEnabled answers for a single
        /// DebugParams value.
        /// </summary>
        string DebugParams { get; set; }

        bool DebugParamEnabled(DebugParams param);
    }
}
