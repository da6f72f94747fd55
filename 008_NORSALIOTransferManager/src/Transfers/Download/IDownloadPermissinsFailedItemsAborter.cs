/*
 * Aborts non-downloadable items under a root folder with an error text and exposes the folders
 * left downloadable.
 */
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Download {
	public interface IDownloadPermissinsFailedItemsAborter {
		void AbortNonDownloadableItems(IFolderTransferItem root, string error);
	
		IFolderTransferItem[] DownloadableFolders { get; }
	}
}
