/*
 * Defines the value names that TMRegistryPropertiesMap links to the configuration properties.
 * These are static readonly fields rather than const, so they are read at run time and not copied
 * into calling code at compile time. Changing a string makes the map use a different stored value
 * name for that setting. The public constructor only creates an empty instance; every member is
 * static.
 */
namespace NORSALIO.TransferManager.Config
{

	public class TransferManagerRegistryKeys
	{
		public TransferManagerRegistryKeys()
		{
		}

		public static readonly string FOLDERS_PANE_STATUS_KEY="FoldersPaneVisible";

		public static readonly string FOLDERS_PANE_WIDTH_KEY="FoldersPaneWidth";

		public static readonly string EXPLORER_WIDTH_KEY="ExplorerWidth";

		public static readonly string EXPLORER_HEIGHT_KEY="ExplorerHeight";

		public static readonly string EXPLORER_TOP_KEY="ExplorerTop";

		public static readonly string EXPLORER_LEFT_KEY="ExplorerLeft";

		public static readonly string EXPLORER_MAXIMIZED_KEY="ExplorerMaximized";

		/// <summary>
		/// The name refers to the files pane, while the property is ExplorerViewMode.
		/// </summary>
		public static readonly string EXPLORER_VIEW_MODE_KEY="ExplorerFilesPaneViewMode";

		public static readonly string OVERRIDE_FILES_ON_UPLOAD_KEY="OverrideExistingFilesOnUpload";

		public static readonly string AUTO_RESTART_UPLOAD_KEY="AutoRestartUpload";

		public static readonly string UPLOAD_MAX_RESTART_RETRIES_KEY="UploadMaxAutoRestartRetries";

		public static readonly string UPLOAD_RESTART_RETRY_DELAY_KEY="UploadAutoRestartDelay";

		public static readonly string AUTO_RESTART_DOWNLOAD_KEY="AutoRestartDownload";

		public static readonly string DOWNLOAD_MAX_RESTART_RETRIES_KEY="DownloadMaxAutoRestartRetries";

		public static readonly string DOWNLOAD_RESTART_RETRY_DELAY_KEY="DownloadAutoRestartDelay";

		public static readonly string OVERRIDE_FILES_ON_DOWNLOAD_KEY="OverrideExistingFilesOnDownload";

		/// <summary>
		/// This name is shorter than the property, DistPreviewPaneStatus.
		/// </summary>
		public static readonly string DIST_PREVIEW_PANE_KEY="PreviewPane";

		/// <summary>
		/// Used for DistCacheReloadInterval despite the "Timeout" wording.
		/// </summary>
		public static readonly string DIST_RELOAD_TIMEOUT_KEY="DistReloadTimeout";

		public static readonly string EDIT_FORM_WIDTH_KEY="EditFormWidth";

		public static readonly string EDIT_FORM_HEIGHT_KEY="EditFormHeight";

		public static readonly string EDIT_FORM_MAXIMIZED_KEY="EditFormMaximized";
	}
}
