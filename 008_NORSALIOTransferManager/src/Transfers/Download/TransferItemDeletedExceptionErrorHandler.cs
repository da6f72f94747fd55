/*
 * Marker exception for an item removed on the server, plus its handler. If the top-level item is a
 * folder still in PREPARING status, the handler shows a dialog, aborts the whole tree, and
 * silently refreshes the affected explorer folders. In any other case it aborts just the failing
 * item. Every path returns true.
 */
using System;

using NORSALIO.Browser.Model.THRU;
using NORSALIO.Common;
using NORSALIO.TransferManager.Transfers.Common;
using NORSALIO.TransferManager.Transfers.Common.ErrorHandling;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Explorer;

namespace NORSALIO.TransferManager.Transfers.Download
{
    public class TransferItemDeletedException : Exception
    {
    }

    public class TransferItemDeletedErrorHandler : IErrorHandler, IErrorHandlerPrototype
    {
        /// <summary>
        /// The placeholder is filled with Folder or File, depending on the aborted item.
        /// </summary>
        private static string ERROR_MSG = "{0} has been deleted on THRU server";

        private readonly IExplorerMediator explorer;

        public TransferItemDeletedErrorHandler(IExplorerMediator explorerMediator)
        {
            explorer = explorerMediator;
        }

        #region IErrorHandler Members

        public bool HandleError(Exception ex, IModifiableTransferItem item)
        {
            // The dialog and tree-wide abort apply only while a folder root is preparing; later
            // failures affect only the single item.
            if (IsRootFolderPreparing(item))
            {
                DisplayFolderDeleted(item);
                var root = TransferItemsUtils.GetRoot(item);
                AbortDeletedItem(root);
                // The visitor gets two callbacks: one refreshes the folder with the item's
                // ParentFolderId, and the other refreshes the folder with the item's own Id.
                root.Accept(new TransferItemVisitor(
                    f => explorer.SilentRefreshTHRUFolder(THRUFolderKey.ById(f.ParentFolderId)),
                    f => explorer.SilentRefreshTHRUFolder(THRUFolderKey.ById(f.Id))
                    ));
            }
            else
            {
                AbortDeletedItem(item);
            }

            return true;
        }

        private void AbortDeletedItem(ITransferItem item)
        {
            TransferItemTypeRecognizer rec = new TransferItemTypeRecognizer();
            // The label follows the item passed in, so aborting the folder root always reads
            // Folder.
            item.AbortOnError(String.Format(ERROR_MSG, rec.IsFolder(item) ? "Folder" : "File"));
         }

        private static bool IsRootFolderPreparing(ITransferItem item)
        {
            TransferItemTypeRecognizer rec = new TransferItemTypeRecognizer();
            ITransferItem root = TransferItemsUtils.GetRoot(item);
            return (root.Status == TransferStatus.PREPARING && rec.IsFolder(root));
        }

        private void DisplayFolderDeleted(IModifiableTransferItem item)
        {
            // The dialog shows the RemotePath of the failing item, which may differ from the
            // root's path.
            Show.Error( String.Format(
                "Download of the following folder has been interrupted\r\n" +
                "because somebody has deleted this folder in a concurrent session.\r\n\r\n" +
                "Folder: {0}", item.RemotePath ));
        }

        #endregion

        #region IErrorHandler Members

        public bool CanHandle(Exception error)
        {
            return error is TransferItemDeletedException;
        }
        #endregion

        public IErrorHandler CreateInstance()
        {
            return new TransferItemDeletedErrorHandler(explorer);
        }
    }
}
