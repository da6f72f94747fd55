/*
 * Read-only view of the application's saved settings. It extends the base configuration model with
 * explorer window geometry, pane state and view mode, upload and download restart and overwrite
 * options, and settings for the distribution preview pane, cache reload interval and edit form
 * size.
 */
using System.Windows.Forms;
using NORSALIO.Config;

namespace NORSALIO.TransferManager.Config
{
	public interface ITMConfigurationModel : IConfigurationModel
	{
		//Explorer settings
		int ExplorerWindowWidth { get; }

		int ExplorerWindowHeight { get; }

		int ExplorerWindowTop { get; }

		int ExplorerWindowLeft { get; }

		bool ExplorerWindowMaximized { get; }

		bool ExplorerFoldersPaneVisible { get; }

		int ExplorerFoldersPaneWidth { get; }

		/// <summary>
		/// Typed as the Windows Forms View enumeration, so the list view mode is kept as one of
		/// that enumeration's values.
		/// </summary>
		View ExplorerViewMode { get; }


		//Upload settings
		bool OverrideExistingFilesOnUpload { get; }

		bool RestartUpload { get; }

		int UploadMaxRestartRetries { get; }

		int UploadRestartDelay { get; }

		//Download settings
		bool RestartDownload { get; }

		int DownloadMaxRestartRetries { get; }

		int DownloadRestartDelay { get; }

		bool OverrideExistingFilesOnDownload { get; }

		//Sent THRU settings
		bool DistPreviewPaneStatus { get; }

		int DistCacheReloadInterval { get; }

		int EditFormWidth { get; }

		int EditFormHeight { get; }

		bool EditFormMaximized { get; }
	}
}
