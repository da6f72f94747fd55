/*
 * Supplies transfer dialogs. The three destination dialogs are injected once, and the same
 * instances are returned on every call. Duplicate-item and remove-confirmation dialogs are built
 * new on each call, set for upload or download. Remove-confirmation text comes from
 * RemoveItemsMessageFormatter; when it yields no message, a dialog that answers Yes without
 * showing anything is returned instead.
 */
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Common.GUI
{
	public class TransferDialogsFactory : ITransferDialogsFactory
	{
	    ITransferDestinationDialog uploadFilesDialog;
        ITransferDestinationDialog uploadFoldersDialog;
        ITransferDestinationDialog downloadDialog;

	    public TransferDialogsFactory(
            ITransferDestinationDialog uploadFilesDialog,
            ITransferDestinationDialog uploadFoldersDialog,
            ITransferDestinationDialog downloadDialog)
        {
            this.uploadFilesDialog = uploadFilesDialog;
            this.uploadFoldersDialog = uploadFoldersDialog;
            this.downloadDialog = downloadDialog;
        }

	    #region ITransferDialogsFactory Members

		public ITransferDestinationDialog GetUploadFilesDialog()
		{
		    return uploadFilesDialog;
		}

	    public ITransferDestinationDialog GetUploadFoldersDialog()
	    {
	        return uploadFoldersDialog;
	    }

		public IDuplicateItemDialog GetDuplicateUploadItemsDialog()
		{
			return new DuplicateUploadItemDialog {TransferType = TransferType.UPLOAD};
		}

		/// <summary>
		/// Both directions use the same dialog class and differ only in TransferType.
		/// </summary>
		public IDuplicateItemDialog GetDuplicateDownloadItemsDialog()
		{
			return new DuplicateUploadItemDialog {TransferType = TransferType.DOWNLOAD};
		}

        /// <summary>
        /// A null message means nothing needs confirming, so the removal in TransferController
        /// proceeds as if the user had chosen Yes.
        /// </summary>
        private static IRemoveActiveItemsDialog CreateDialog(RemoveItemsMessageFormatter messageFormatter)
        {
            var message = messageFormatter.GetMessage();
            if (message == null) return new DummyRemoveActiveItemsDialog();
            else return new RemoveActiveItemsDialog(message);
        }

        public IRemoveActiveItemsDialog GetRemoveActiveUploadItemsDialog(RemoveItemsContext context)
        {
            return CreateDialog(new RemoveItemsMessageFormatter(context) {TransferType = TransferType.UPLOAD});
        }

        public IRemoveActiveItemsDialog GetRemoveActiveDownloadItemsDialog(RemoveItemsContext context)
        {
            return CreateDialog(new RemoveItemsMessageFormatter(context) { TransferType = TransferType.DOWNLOAD });
        }
	    #endregion

	    #region ITransferDialogsFactory Members


	    public ITransferDestinationDialog GetDownloadDestinationDialog()
	    {
	        return downloadDialog;
	    }

	    #endregion
    }
}
