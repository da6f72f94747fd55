/*
 * Handles FolderCreationException during a folder download. It finds the top-level folder item,
 * tells the user which folder failed and why, and aborts that whole top-level transfer.
 * CreateInstance returns a fresh handler, which works because the class holds no state.
 */
using System;

using NORSALIO.Common;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.Common.Exceptions;
using NORSALIO.TransferManager.Transfers.Common.ErrorHandling;

namespace NORSALIO.TransferManager.Transfers.Download
{
    public class FolderCreationErrorHandler : IErrorHandler, IErrorHandlerPrototype
    {
        #region IErrorHandler Members

        public bool CanHandle(Exception error)
        {
            return error is FolderCreationException;
        }

        public bool HandleError(Exception ex, IModifiableTransferItem item)
        {
            // The cast requires a folder item. The recursion follows Parent up to the item that
            // has none, so the message names the top-level folder while reporting the failing
            // item's own Name and DestinationPath.
            IFolderTransferItem folder = GetRootItem((IFolderTransferItem)item);

            string msg = "Download of the following folder was interrupted due to an error.\n" +
                "\nFolder: " + folder.RemotePath + "\n" +
                "Error details: Cannot create folder " + item.Name + " in " + item.DestinationPath +
                "\n\nYou may try to correct the error and then restart download of this folder.";

            Show.Error(msg);
            // Aborting the root rather than the failing item stops the whole folder download.
            folder.AbortOnError("Cannot create one of local folders required for download of this folder's files.");

            // Returning true reports the error as handled.
            return true;
        }

        private static IFolderTransferItem GetRootItem(IFolderTransferItem item)
        {
            if (item.Parent == null)
                return item;
            return GetRootItem(item.Parent);
        }
        #endregion

        public IErrorHandler CreateInstance()
        {
            return new FolderCreationErrorHandler();
        }
    }
}
