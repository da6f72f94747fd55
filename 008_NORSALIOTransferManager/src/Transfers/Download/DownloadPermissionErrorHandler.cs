/*
 * Handles download failures caused by a lost 'Download' permission, deciding how much of the
 * affected transfer tree to abort. A failure while the root is still preparing aborts the whole
 * root; a top-level file takes down all queued files from the same server folder; a file inside a
 * folder, or a folder itself, hands the tree to DownloadPermissinsFailedItemsAborter, and the user
 * may continue with the subfolders still allowed. Afterwards the explorer view of the touched
 * folders is refreshed.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Common;
using NORSALIO.TransferManager.Explorer;
using NORSALIO.TransferManager.Transfers.Common;
using NORSALIO.TransferManager.Transfers.Common.ErrorHandling;
using TransferItemsUtils=NORSALIO.TransferManager.Transfers.Common.TransferItemsUtils;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Common.Queue;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions;
using log4net;
using System.Web.Services.Protocols;
using System.Collections.Generic;

namespace NORSALIO.TransferManager.Transfers.Download
{
    public class DownloadPermissionErrorHandler : IErrorHandler, IErrorHandlerPrototype
    {
        private const int FILE_FOLDER_LIST_LIMIT = 10;
        private const string ERROR_MSG = "Access is denied. 'Download' permission is lost";

        private readonly IMainTransferQueue downloadQueue;
        private readonly IFTHWebServiceFactory webServiceFactory;
        private readonly IExplorerMediator explorer;

        public DownloadPermissionErrorHandler(IMainTransferQueue downloadQueue, IFTHWebServiceFactory webServiceFactory, IExplorerMediator explorerMediator)
        {
            this.downloadQueue = downloadQueue;
            this.webServiceFactory = webServiceFactory;
            explorer = explorerMediator;
        }

        #region IErrorHandler Members

        /// <summary>
        /// Matches the same two conditions that DownloadManager.CheckCanDownload turns into a
        /// permission error: a DownloadForbiddenException, or a SOAP fault whose extracted id is
        /// ACCESS_DENIED.
        /// </summary>
        public bool CanHandle(Exception error)
        {
            return error is DownloadForbiddenException || IsSOAPAccessDeniedException(error);
        }

        private static bool IsSOAPAccessDeniedException(Exception ex)
        {
            if (ex is SoapException)
            {
                SoapException sex = (SoapException)ex;
                return WSExceptions.ExtractExceptionId(sex) == WSExceptions.ACCESS_DENIED;
            }
            return false;
        }

        #endregion

        #region IErrorHandlerPrototype Members

        /// <summary>
        /// Returns a fresh handler built with the same queue, service factory and explorer.
        /// </summary>
        public IErrorHandler CreateInstance()
        {
            return new DownloadPermissionErrorHandler(downloadQueue, webServiceFactory, explorer);
        }

        #endregion

        /// <summary>
        /// Always returns true, marking the error as handled whichever branch ran. The preparing
        /// test comes first, so a file in a preparing tree takes the whole-root branch rather than
        /// being handled by its own position.
        /// </summary>
        public bool HandleError(Exception ex, IModifiableTransferItem item)
        {
            ITransferItem root = TransferItemsUtils.GetRoot(item);            
            if (IsItemPreparing(item))
            {
                DisplayItemAbortedMessage(root);
                AbortItem(root);
            }
            else if (IsTopLeveFileItem(item))
            {
                // Finds queued files with the same server and parent folder id as the failed file,
                // so top-level files from that folder are aborted together; if none are found
                // nothing is aborted and no message is shown.
                IList files = FilesFromParentFolder(item.ParentFolderId, item.Server);
                if (files.Count > 0)
                {
                    AbortItems(files, downloadQueue);
                    StartSubsequentItems(downloadQueue);
                }
            }
            else if (IsFileItemInFolder(item))
            {
                // A file inside a folder is handled through its parent folder, which ProcessFolder
                // then resolves to the tree root.
                ProcessFolder((IModifiableTransferItem)item.Parent);
            }
            else
            {
                ProcessFolder(item);
            }
            // Refreshes explorer folders silently: for a file item its parent folder, for a folder
            // item that folder's own id.
            root.Accept(new TransferItemVisitor(f => explorer.SilentRefreshTHRUFolder(THRUFolderKey.ById(f.ParentFolderId)),
                                                f => explorer.SilentRefreshTHRUFolder(THRUFolderKey.ById(f.Id))));
            return true;
        }

        private void DisplayItemAbortedMessage(ITransferItem root)
        {
            TransferItemTypeRecognizer recognizer = new TransferItemTypeRecognizer();
            if (recognizer.IsFolder(root))
                DisplayFolderDownloadForbiddenMessage((IFolderTransferItem)root);
            else
                DisplayFilesDownloadForbiddenMessage(new object[] {root});
        }

        private void AbortItem(ITransferItem item)
        {
            item.AbortOnError(ERROR_MSG);
        }

        private static bool IsItemPreparing(ITransferItem item)
        {
            ITransferItem root = TransferItemsUtils.GetRoot(item);
            return root.Status == TransferStatus.PREPARING;
        }

        private void StartSubsequentItems(ITransferQueue queue)
        {
            queue.StartSubsequentItems();
        }

        /// <summary>
        /// Subsequent item start stays disabled while the files are aborted; HandleError starts the
        /// queue's subsequent items only after this message has been shown.
        /// </summary>
        private void AbortItems(IList items, ITransferQueue queue)
        {
            queue.DisableSubsequentItemsStart();
            ErrorHandlerUtils.AbortTransferItems(items, ERROR_MSG);
            queue.EnableSubsequentItemsStart();
            DisplayFilesDownloadForbiddenMessage(items);
        }

        private IList FilesFromParentFolder(int parentId, IServerKey server)
        {
            ItemsRetriever retriever = new ItemsRetriever(new TransferItemSearchCriteria { Server = server, ParentFolderId = parentId }, true);
            retriever.Retrieve(downloadQueue);
            return retriever.Files;
        }

        private static bool IsTopLeveFileItem(IModifiableTransferItem item)
        {
            TransferItemTypeRecognizer typeResolver = new TransferItemTypeRecognizer();
            return !typeResolver.IsFolder(item) && item.Parent == null;
        }

        private static bool IsFileItemInFolder(IModifiableTransferItem item)
        {
            TransferItemTypeRecognizer typeResolver = new TransferItemTypeRecognizer();
            return !typeResolver.IsFolder(item) && item.Parent != null;
        }

        /// <summary>
        /// Runs the aborter over the whole tree from the root, not from item. If some subfolders
        /// are still downloadable the user chooses between resuming them and aborting the root;
        /// otherwise the message names item's path while the root is aborted.
        /// </summary>
        private void ProcessFolder(IModifiableTransferItem item)
        {
            IDownloadPermissinsFailedItemsAborter aborter = new DownloadPermissinsFailedItemsAborter(webServiceFactory);
            IFolderTransferItem root = (IFolderTransferItem)TransferItemsUtils.GetRoot(item);
            aborter.AbortNonDownloadableItems(root, ERROR_MSG);
            if (aborter.DownloadableFolders.Length > 0)
            {
                if (AskUserIfHeWantToContinue(aborter.DownloadableFolders, root))
                {
                    ResumeDownloadWithoutChecks(root);
                }
                else
                {
                    AbortItem(root);
                }
            }
            else
            {
                DisplayFolderDownloadForbiddenMessage((IFolderTransferItem) item);
                AbortItem(root);
            }
        }

        /// <summary>
        /// Passes the downloadable folders with no files and FILE_FOLDER_LIST_LIMIT to the list
        /// builder; only a Yes answer returns true.
        /// </summary>
        private bool AskUserIfHeWantToContinue(IFolderTransferItem[] folders, IFolderTransferItem root)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Download of the following folder has been interrupted because somebody has modified folder permissions in a concurrent session.\r\n\r\n")
                .AppendFormat("Folder:{0}.\r\n\r\n", root.RemotePath)
                .Append("However, the following subfolders can still be downloaded:");
            FilesFoldersListUtils.AppendTransferItemRemoteFilesFoldersList(sb, folders, new object[0], FILE_FOLDER_LIST_LIMIT);
            sb.Append("\r\n\r\nDo you want to continue downloading these subfolders?\n\r");
            return Show.Confirm(sb.ToString(), "Error", MessageBoxIcon.Error) == DialogResult.Yes;
        }

        /// <summary>
        /// Marks the root to skip permission checks, then resumes the first active folder the
        /// finder locates in the tree.
        /// </summary>
        private static void ResumeDownloadWithoutChecks(IFolderTransferItem root)
        {
            FirstActiveItemFinder finder = new FirstActiveItemFinder();
            ((IModifiableTransferItem)root).SkipPermissionChecks = true;
            IFolderTransferItem subFolder = finder.FindActiveFolder(root);
            subFolder.Resume();
        }

        #region Display	messages

        private void DisplayFolderDownloadForbiddenMessage(IFolderTransferItem item)
        {
            string errorMsg =
                string.Format(
                    "Download of the following folder has been interrupted\r\nbecause somebody has modified folder permissions in a concurrent session.\r\n\r\nFolder: {0}",
                    item.RemotePath);
            Show.Error(errorMsg);
        }

        private void DisplayFilesDownloadForbiddenMessage(IList files)
        {
            StringBuilder sb = new StringBuilder();
            // Pluralises the word: one file gives "file", two or more give "files".
            sb.AppendFormat("Download of the following file{0} has been interrupted\r\n", files.Count > 1 ? "s" : "")
            .Append("because somebody has modified their permissions in a concurrent session.\r\n");
            FilesFoldersListUtils.AppendTransferItemRemoteFilesFoldersList(sb, new ArrayList(), files, FILE_FOLDER_LIST_LIMIT);
            Show.Error(sb.ToString());
        }

        #endregion
    }
}
