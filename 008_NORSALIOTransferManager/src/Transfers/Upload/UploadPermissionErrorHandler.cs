/*
 * Handles upload errors caused by a lost upload right, a deleted target folder or an access-denied
 * server error. HandleError looks up queued items bound for the same server and destination folder
 * and pauses the queue from starting more items. It then tells the user and aborts those items
 * with an inline reason. Finally it aborts the failing item, resumes the queue and refreshes the
 * affected folder in the explorer. CreateInstance makes a new handler sharing the same queue and
 * explorer.
 */
using System;
using System.Collections;
using System.Text;
using System.Web.Services.Protocols;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.TransferManager.Explorer;
using NORSALIO.TransferManager.Transfers.Common;
using NORSALIO.TransferManager.Transfers.Common.ErrorHandling;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Common.Queue;
using NORSALIO.Browser.Utils;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Transfers.Upload
{
    public class UploadPermissionErrorHandler : IErrorHandler, IErrorHandlerPrototype
    {
        private readonly IMainTransferQueue uploadQueue;
        private readonly IExplorerMediator explorer;

        public UploadPermissionErrorHandler(IMainTransferQueue uploadQueue, IExplorerMediator explorerMediator)
        {
            this.uploadQueue = uploadQueue;
            explorer = explorerMediator;
        }

        private static void DisplayTransferForbiddenMessage(IList files, IList folders, string destPath)
        {
            string what = FileFolderMessage.Construct(files.Count, folders.Count);
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("Upload of the following {0} has been interrupted\r\n", what);
            builder.AppendFormat("because you no longer have the permission to upload them to {0}.\r\n", destPath);
            FilesFoldersListUtils.AppendTransferItemFilesFoldersList(builder, folders, files, 10);
            builder.Append("\r\n");
            Show.Error(builder.ToString());
        }

        #region IErrorHandler Members

        public bool CanHandle(Exception error)
        {
            // SOAP faults and ServerError instances count only when their error code is
            // ACCESS_DENIED; any other exception returns false.
            return error is UploadForbiddenException || error is FolderDeletedException || AccessDeniedException(error);
        }

        private static bool AccessDeniedException(Exception error)
        {
            if (error is SoapException)
            {
                return AccessDeniedServerError(ServerError.FromSoap((SoapException)error));
            }
            if (error is ServerError)
            {
                return AccessDeniedServerError((ServerError)error);
            }
            return false;
        }

        private static bool AccessDeniedServerError(ServerError error)
        {
            return error.ErrorCode == ServerErrorCode.ACCESS_DENIED;
        }

        public IErrorHandler CreateInstance()
        {
            return new UploadPermissionErrorHandler(uploadQueue, explorer);
        }

        public bool HandleError(Exception ex, IModifiableTransferItem item)
        {
            TransferItemSearchCriteria criteria = new TransferItemSearchCriteria();
            criteria.Server = item.Server;
            criteria.DestinationFolderId = item.DestinationFolderId;
            // The search takes items that are active, preparing, or in the enum's default status.
            criteria.Statuses = new TransferStatus[] { TransferStatus.ACTIVE, default(TransferStatus), TransferStatus.PREPARING };
            ItemsRetriever retriever = new ItemsRetriever(criteria);
            retriever.Retrieve(uploadQueue);
            // When nothing matches, nothing is aborted or shown, yet the method still returns
            // true, so the error counts as handled.
            if (retriever.Files.Count > 0 || retriever.Folders.Count > 0)
            {
                // Disabling subsequent starts first keeps the queue and the parent folder item
                // from starting other items while these are being aborted.
                StartProcessing(item);
                // The reason text is built once and given to every aborted item and to the failing
                // item.
                string inlineMessage = GetErrorMessage(ex);
                DisplayTransferForbiddenMessage(retriever.Files, retriever.Folders, GetDestinationPath(item));
                using (WaitCursor.Global())
                {
                    ErrorHandlerUtils.AbortTransferItems(retriever.Folders, inlineMessage);
                    ErrorHandlerUtils.AbortTransferItems(retriever.Files, inlineMessage);
                }
                EndProcessing(item);
                // Only after pausing is lifted is the failing item itself aborted and the queue
                // told to start whatever follows.
                item.AbortOnError(inlineMessage);
                uploadQueue.StartSubsequentItems();
                THRUFolderKey pathToRefresh = GetFolderToRefresh(item);
                // The refresh runs only if the explorer's model already holds that folder.
                if (explorer.Model.GetEntry(pathToRefresh) != null)
                {
                    explorer.SilentRefreshTHRUFolder(pathToRefresh);
                }
            }
            return true;
        }

        private static string GetDestinationPath(IModifiableTransferItem item)
        {
            // An item inside a folder upload reports its immediate parent's destination path, not
            // the topmost one.
            return item.Parent == null ? item.DestinationPath : item.Parent.DestinationPath;
        }

        private static string GetErrorMessage(Exception ex)
        {
            // UploadForbiddenException and access-denied errors give the lost-permission text; any
            // other exception, such as FolderDeletedException, gives the deleted-folder text.
            return 
                ex is UploadForbiddenException || AccessDeniedException(ex) 
                ? "Access is denied. 'Create' permission is lost"
                : "Access is denied. Target folder has been deleted in a concurrent session";
        }

        private static THRUFolderKey GetFolderToRefresh(IModifiableTransferItem item)
        {
            return THRUFolderKey.ById(GetTopmostFolderId(item));
        }

        private static int GetTopmostFolderId(ITransferItem item)
        {
            // Example: for a file in folder A inside root upload R, current starts at A and moves
            // to R, whose Parent is null, so R's DestinationFolderId is returned; an item without
            // a parent returns its own.
            ITransferItem current = item.Parent;
            while (current != null && current.Parent != null)
            {
                current = current.Parent;
            }
            return current == null ? item.DestinationFolderId : current.DestinationFolderId;
        }

        private void EndProcessing(IModifiableTransferItem item)
        {
            uploadQueue.EnableSubsequentItemsStart();
            // The parent is re-enabled together with the queue once processing ends.
            if (item.Parent != null) item.Parent.EnableSubsequentItemsStart();
        }

        private void StartProcessing(IModifiableTransferItem item)
        {
            // Must be paired with EndProcessing; HandleError calls the two around showing the
            // message and aborting items.
            uploadQueue.DisableSubsequentItemsStart();
            if (item.Parent != null) item.Parent.DisableSubsequentItemsStart();
        }

        #endregion
    }
}
