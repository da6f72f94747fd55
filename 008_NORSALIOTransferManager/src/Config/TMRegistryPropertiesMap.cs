/*
 * Links each TMConfigurationModel property, by its name as a string, to a value name from
 * TransferManagerRegistryKeys. Every entry uses ExplorerPropertyKey, so all 21 settings share the
 * "Explorer" group, including the upload, download, distribution and edit-form ones. The property
 * name strings are not checked by the compiler, so renaming a model property requires the matching
 * change here. Several value names differ from the property names, which keeps the stored names
 * separate from the code names.
 */
namespace NORSALIO.TransferManager.Config
{

	public class TMRegistryPropertiesMap : NORSALIO.Config.RegistryPropertiesMap
	{
		/// <summary>
		/// Fixes the first base argument to "Explorer"; changing it changes the group for every
		/// entry below.
		/// </summary>
		class ExplorerPropertyKey : NORSALIO.Config.PropertyKey{
			public ExplorerPropertyKey(string valueName) : base("Explorer", valueName) {}
		}

		public TMRegistryPropertiesMap()
		{
			// Example of a value name that differs from the property name: ExplorerWindowWidth
			// maps to "ExplorerWidth".
			AssociatePropertyWithKey( "ExplorerWindowWidth", new ExplorerPropertyKey( TransferManagerRegistryKeys.EXPLORER_WIDTH_KEY ) );
			AssociatePropertyWithKey( "ExplorerWindowHeight", new ExplorerPropertyKey( TransferManagerRegistryKeys.EXPLORER_HEIGHT_KEY ) );
			AssociatePropertyWithKey( "ExplorerWindowTop", new ExplorerPropertyKey( TransferManagerRegistryKeys.EXPLORER_TOP_KEY ) );
			AssociatePropertyWithKey( "ExplorerWindowLeft", new ExplorerPropertyKey( TransferManagerRegistryKeys.EXPLORER_LEFT_KEY ) );
			AssociatePropertyWithKey( "ExplorerWindowMaximized", new ExplorerPropertyKey( TransferManagerRegistryKeys.EXPLORER_MAXIMIZED_KEY ) );
			AssociatePropertyWithKey( "ExplorerFoldersPaneVisible", new ExplorerPropertyKey( TransferManagerRegistryKeys.FOLDERS_PANE_STATUS_KEY ) );
			AssociatePropertyWithKey( "ExplorerFoldersPaneWidth", new ExplorerPropertyKey( TransferManagerRegistryKeys.FOLDERS_PANE_WIDTH_KEY ) );
			AssociatePropertyWithKey(	"ExplorerViewMode", new ExplorerPropertyKey( TransferManagerRegistryKeys.EXPLORER_VIEW_MODE_KEY )  );
			AssociatePropertyWithKey( "OverrideExistingFilesOnUpload", new ExplorerPropertyKey( TransferManagerRegistryKeys.OVERRIDE_FILES_ON_UPLOAD_KEY ) );
			// RestartUpload maps to "AutoRestartUpload", and the retry and delay entries follow
			// the same "Auto" naming.
			AssociatePropertyWithKey( "RestartUpload", new ExplorerPropertyKey( TransferManagerRegistryKeys.AUTO_RESTART_UPLOAD_KEY ) );
			AssociatePropertyWithKey("UploadMaxRestartRetries", new ExplorerPropertyKey( TransferManagerRegistryKeys.UPLOAD_MAX_RESTART_RETRIES_KEY ) );
			AssociatePropertyWithKey("UploadRestartDelay", new ExplorerPropertyKey( TransferManagerRegistryKeys.UPLOAD_RESTART_RETRY_DELAY_KEY ) );
			AssociatePropertyWithKey("RestartDownload", new ExplorerPropertyKey( TransferManagerRegistryKeys.AUTO_RESTART_DOWNLOAD_KEY ) );
			AssociatePropertyWithKey("DownloadMaxRestartRetries", new ExplorerPropertyKey( TransferManagerRegistryKeys.DOWNLOAD_MAX_RESTART_RETRIES_KEY ) );
			AssociatePropertyWithKey("DownloadRestartDelay", new ExplorerPropertyKey( TransferManagerRegistryKeys.DOWNLOAD_RESTART_RETRY_DELAY_KEY ) );
			AssociatePropertyWithKey("OverrideExistingFilesOnDownload", new ExplorerPropertyKey( TransferManagerRegistryKeys.OVERRIDE_FILES_ON_DOWNLOAD_KEY ) );
			AssociatePropertyWithKey("DistPreviewPaneStatus", new ExplorerPropertyKey( TransferManagerRegistryKeys.DIST_PREVIEW_PANE_KEY ) );
			// The interval property maps to "DistReloadTimeout".
			AssociatePropertyWithKey("DistCacheReloadInterval", new ExplorerPropertyKey( TransferManagerRegistryKeys.DIST_RELOAD_TIMEOUT_KEY ) );
			AssociatePropertyWithKey("EditFormWidth", new ExplorerPropertyKey( TransferManagerRegistryKeys.EDIT_FORM_WIDTH_KEY ) );
			AssociatePropertyWithKey("EditFormHeight", new ExplorerPropertyKey( TransferManagerRegistryKeys.EDIT_FORM_HEIGHT_KEY ) );
			AssociatePropertyWithKey("EditFormMaximized", new ExplorerPropertyKey( TransferManagerRegistryKeys.EDIT_FORM_MAXIMIZED_KEY ) );
		}
	}
}
