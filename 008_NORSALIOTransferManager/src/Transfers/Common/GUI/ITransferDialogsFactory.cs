/*
 * Supplies the dialogs for both transfer directions: destination dialogs for upload files, upload
 * folders and downloads, a duplicate items dialog for each direction, and remove-active-items
 * dialogs built for a given removal context.
 */
using NORSALIO.Config;

namespace NORSALIO.TransferManager.Transfers.Common.GUI
{
	public interface ITransferDialogsFactory
	{
		ITransferDestinationDialog GetUploadFilesDialog();

		ITransferDestinationDialog GetUploadFoldersDialog();

		IDuplicateItemDialog GetDuplicateUploadItemsDialog();

		IRemoveActiveItemsDialog GetRemoveActiveUploadItemsDialog(RemoveItemsContext context);

		ITransferDestinationDialog GetDownloadDestinationDialog();

		IDuplicateItemDialog GetDuplicateDownloadItemsDialog();

		IRemoveActiveItemsDialog GetRemoveActiveDownloadItemsDialog(RemoveItemsContext context);
	}
}
