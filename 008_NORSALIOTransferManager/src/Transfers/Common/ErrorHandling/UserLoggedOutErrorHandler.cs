/*
 * Decides what happens when a transfer fails because the user is not logged in. CanHandle accepts
 * a UserNotLoggedInException unless its inner exception is a WebException. HandleError re-checks
 * the session for the item's server. If the check passes, the item is resumed. If the login was
 * canceled during the check, every matching item for that server in both queues is aborted, and
 * one error dialog lists them. The ProcessError hook then runs for the failing item.
 * CreateInstance builds a fresh handler that shares the same factory and queues, since the handler
 * keeps no other state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using NORSALIO.Browser.Utils;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Common.Queue;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions;

namespace NORSALIO.TransferManager.Transfers.Common.ErrorHandling
{
    public class UserLoggedOutErrorHandler : IErrorHandler, IErrorHandlerPrototype
    {
        /// <summary>
        /// Passed to FilesFoldersListUtils as the list limit for each Download or Upload section of
        /// the dialog.
        /// </summary>
        private const int FILE_FOLDER_LIST_LIMIT = 10;
        protected IMainTransferQueue uploadQueue;
        protected IMainTransferQueue downloadQueue;
        protected IFTHWebServiceFactory serviceFactory;

        public UserLoggedOutErrorHandler(
                IFTHWebServiceFactory serviceFactory,
                IMainTransferQueue downloadQueue,
                IMainTransferQueue uploadQueue)
        {
            this.uploadQueue = uploadQueue;
            this.downloadQueue = downloadQueue;
            this.serviceFactory = serviceFactory;
        }

        /// <summary>
        /// Returns true on every path that does not throw. If the original exception already
        /// reports a canceled login, nothing is resumed or stopped.
        /// </summary>
        public bool HandleError(Exception ex, IModifiableTransferItem item)
        {
            if (ex is UserNotLoggedInException)
            {
                UserNotLoggedInException nlie = (UserNotLoggedInException) ex;
                if (!nlie.IsLoginCanceled)
                {
                    IFTHWebService ths = serviceFactory.CreateWebService(item.Server);
                    try
                    {
                        // If this call returns without throwing, the session is usable again and
                        // the failed item is resumed.
                        ths.GetSessionData();
                        item.Resume();
                    }
                    catch (UserNotLoggedInException ex1)
                    {
                        // A new not-logged-in error that is not a cancel goes back to the caller
                        // unchanged. Only a canceled login stops the server's transfers.
                        if (!ex1.IsLoginCanceled)
                            throw;
                        // Transfers are stopped and the dialog is shown before ProcessError, so an
                        // override sees the queues with this server's items already aborted.
                        StopTransfersForServer(item.Server);
                        ProcessError(ex1, item);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Fills four lists, downloads first and then uploads, with the items actually aborted. The
        /// same lists feed the message.
        /// </summary>
        private void StopTransfersForServer(IServerKey server)
        {
            List<IFolderTransferItem> downloadFolders = new List<IFolderTransferItem>();
            List<IFileTransferItem> downloadFiles = new List<IFileTransferItem>();
            List<IFolderTransferItem> uploadFolders = new List<IFolderTransferItem>();
            List<IFileTransferItem> uploadFiles = new List<IFileTransferItem>();

            AbortItems(downloadQueue, server, downloadFolders, downloadFiles);
            AbortItems(uploadQueue, server, uploadFolders, uploadFiles);
            
            DisplayLoggedOutMessage(downloadFolders, downloadFiles, uploadFolders, uploadFiles);
        }

        private void DisplayLoggedOutMessage(
                IList downloadFolders,
                IList downloadFiles,
                IList uploadFolders,
                IList uploadFiles)
        {
            int uploadFilesAndFolders = uploadFiles.Count + uploadFolders.Count;
            int downloadFilesAndFolders = downloadFiles.Count + downloadFolders.Count;
            
            // Example: 2 upload items and 0 download items give "upload". If both totals are zero,
            // the else branch still yields "download".
            string operation = (uploadFilesAndFolders > 0 && downloadFilesAndFolders > 0)
                    ? "download and upload"
                    : ((uploadFilesAndFolders > 0) ? "upload" : "download");
                    
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("You must be logged in to proceed with {0}.\r\n", operation);
            sb.Append("Please set valid connection parameters in the Transfer Manager options.\r\n\r\n");
            
            // Each section is skipped when its lists are empty, but the blank-line separator
            // between them is always added.
            AppendErrorMessage(sb, "Download", downloadFolders, downloadFiles);
            sb.Append("\r\n\r\n");
            AppendErrorMessage(sb, "Upload", uploadFolders, uploadFiles);

            Show.Error(sb.ToString());
        }

        private void AppendErrorMessage(StringBuilder sb, string operation, IList folders, IList files)
        {
            if (files.Count == 0 && folders.Count == 0)
                return;

            sb.AppendFormat("{0} of the following {1} has been interrupted:\r\n",
                    operation,
                    FileFolderMessage.Construct(files.Count, folders.Count));
            FilesFoldersListUtils.AppendTransferItemFilesFoldersList(sb, folders, files, FILE_FOLDER_LIST_LIMIT);
        }

        /// <summary>
        /// Matches items of the given server whose status is ACTIVE, PREPARING or the enum's
        /// default value. Found items are appended to the caller's lists only when at least one
        /// exists.
        /// </summary>
        private void AbortItems(IMainTransferQueue transferQueue,
                IServerKey server,
                List<IFolderTransferItem> folders,
                List<IFileTransferItem> files)
        {
            ItemsRetriever searcher = new ItemsRetriever(
                    new TransferItemSearchCriteria {Server = server, Statuses = new TransferStatus[] {TransferStatus.ACTIVE, TransferStatus.PREPARING, default(TransferStatus)}},
                    true);
            searcher.Retrieve(transferQueue);
            
            if (searcher.Files.Count > 0 || searcher.Folders.Count > 0)
            {
                // Starting of further items in this queue is turned off while the found items are
                // aborted, and turned back on right after.
                transferQueue.DisableSubsequentItemsStart();

                string message = "User has been logged out or disabled";
                ErrorHandlerUtils.AbortTransferItems(searcher.Folders, message);
                ErrorHandlerUtils.AbortTransferItems(searcher.Files, message);

                transferQueue.EnableSubsequentItemsStart();

                folders.AddRange(searcher.Folders);
                files.AddRange(searcher.Files);
            }
        }

        public bool CanHandle(Exception error)
        {
            // The as-cast gives null for any other exception type, and null is rejected.
            return IsCorrectUserNotLoggedInException(error as UserNotLoggedInException);
        }

        /// <summary>
        /// Runs for the failing item once the transfers of its server are stopped.
        /// </summary>
        protected virtual void ProcessError(Exception error, IModifiableTransferItem item)
        {
        }

        /// <summary>
        /// The new handler reuses the same service factory and queues, in the constructor's order:
        /// factory, downloads, uploads.
        /// </summary>
        public virtual IErrorHandler CreateInstance()
        {
            return new UserLoggedOutErrorHandler(serviceFactory, downloadQueue, uploadQueue);
        }

        private static bool IsCorrectUserNotLoggedInException(UserNotLoggedInException ex)
        {
            if (ex == null)
                return false;

            // Not-logged-in errors that wrap a network failure are left to other handlers.
            return !(ex.InnerException is System.Net.WebException);
        }
    }
}
