/*
 * Writable counterpart of the read-only model. Each property is redeclared with new and a setter,
 * so code holding this interface can change a value while code holding only the read-only type
 * still sees getters. A class with one public get and set property satisfies both the hidden
 * getter and the redeclared one.
 */
using System.Windows.Forms;
using NORSALIO.Config;

namespace NORSALIO.TransferManager.Config
{
	public interface ITMWritableConfigurationModel : ITMConfigurationModel, IWritableConfigurationModel
	{
		//Explorer settings
		new int ExplorerWindowWidth { get; set; }

		new int ExplorerWindowHeight { get; set; }

		new int ExplorerWindowTop { get; set; }

		new int ExplorerWindowLeft { get; set; }

		new bool ExplorerWindowMaximized { get; set; }

		new bool ExplorerFoldersPaneVisible { get; set; }

		new int ExplorerFoldersPaneWidth { get; set; }

		new View ExplorerViewMode { get; set; }

		//Upload settings
		new bool OverrideExistingFilesOnUpload { get; set; }

		/// <summary>
		/// Unlike the other members here, this property has no getter-only counterpart in the
		/// read-only model above.
		/// </summary>
		new ProxyConfig ProxyConfig { get; set; }

		new bool RestartUpload { get; set; }

		new int UploadMaxRestartRetries { get; set; }

		new int UploadRestartDelay { get; set; }

		//Download settings
		new bool RestartDownload { get; set; }

		new int DownloadMaxRestartRetries { get; set; }

		new int DownloadRestartDelay { get; set; }

		new bool OverrideExistingFilesOnDownload { get; set; }

		//Sent THRU settings
		new bool DistPreviewPaneStatus { get; set; }

		new int DistCacheReloadInterval { get; set; }

		new int EditFormWidth { get; set; }

		new int EditFormHeight { get; set; }

		new bool EditFormMaximized { get; set; }
	}
}
