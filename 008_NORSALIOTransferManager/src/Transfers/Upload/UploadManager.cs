/*
 * Starts uploads of local files and folders into a remote folder, either from items or paths given
 * by a caller or from paths picked in a file or folder dialog. Every route ends in DoUpload.
 * DoUpload asks for confirmation on large batches, checks upload permission, shows the upload tab,
 * drops items already queued for the same target, prepares the rest, raises BeforeItemsStart and
 * hands them to the shared upload queue. Errors while adding are turned into messages, except
 * ServerChangedException, which propagates to the caller. AppController must be set before any
 * upload runs, since DoUpload uses it.
 */
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.StringUtils;
using NORSALIO.TransferManager.Explorer;
using NORSALIO.TransferManager.Transfers.Common;
using NORSALIO.TransferManager.Transfers.Common.ErrorHandling;
using NORSALIO.TransferManager.Transfers.Common.GUI;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Common.Queue;
using NORSALIO.TransferManager.Transfers.Items;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions;
using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using Convert=System.Convert;

namespace NORSALIO.TransferManager.Transfers.Upload
{
    public class UploadManager : IUploadManager
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(UploadManager));
        private readonly ITransferDialogsFactory transferDialogsFactory;
        private readonly ITransferUtils transferUtils;
        private readonly IMainTransferQueue uploadQueue;
        private readonly ITransferItemFactory itemFactory;
        /// <summary>
        /// Not set by the constructor; it is assigned through AppController.
        /// </summary>
        private IApplicationController appController;
        private readonly ICPRegistry cpRegistry;
        private readonly IUploadErrorMessageUtils messageUtils;
        private readonly IExplorerMediator explorer;

        public UploadManager(ITransferItemFactory itemFactory, IMainTransferQueue uploadQueue,
                             ITransferDialogsFactory transferDialogsFactory,
                             ITransferUtils transferUtils, ICPRegistry cpRegistry,
                             IUploadErrorMessageUtils messageUtils, IExplorerMediator explorerMediator)
        {
            this.transferDialogsFactory = transferDialogsFactory;
            this.transferUtils = transferUtils;
            this.uploadQueue = uploadQueue;
            this.itemFactory = itemFactory;
            this.cpRegistry = cpRegistry;
            this.messageUtils = messageUtils;
            explorer = explorerMediator;
        }

        public IApplicationController AppController
        {
            set { appController = value; }
        }	

        public void Upload(THRUFolder folder, string path, List<ITransferItem> items, IServerKey server)
        {
            // This overload takes the server as given, so it must already be a concrete,
            // non-default server.
            Debug.Assert(!server.IsDefault);

            IServerKey actualServer = server;
            // restoreFromTray is false here, while the path-based routes pass true.
            DoUpload(actualServer, folder, path, items, false);
        }

        public void Upload(THRUFolder folder, string path, IList<string> paths, IServerKey server)
        {
            // The server is resolved through cpRegistry before items are created, so item creation
            // and duplicate checks both use the concrete server.
            IServerKey actualServer = cpRegistry.GetActualServer(server);
            List<ITransferItem> items = CreateItemsFromPath(paths, actualServer, folder, path);
            DoUpload(actualServer, folder, path, items, true);
        }

        public void RemoveItem(ITransferItem item)
        {
            uploadQueue.AbortAndRemove(item);
        }

        public void UploadFoldersWithDialog(THRUFolder folder)
        {
            string pathToRemoteFolder = FilePathUtil.CreatePath(folder, explorer.Model);
            ITransferDestinationDialog dlg = transferDialogsFactory.GetUploadFoldersDialog();
            ShowDlgAndStartUpload(dlg, folder, pathToRemoteFolder, ValidateFolderSelection);
        }

        private static bool ValidateFolderSelection(IList<string> selection)
        {
            // Only the first selected path is checked. Path.GetDirectoryName returns null for a
            // root such as C:\, so choosing a drive root is rejected with a message and the dialog
            // is shown again.
            string path = selection[0];
            string folderPath = Path.GetDirectoryName(path);
            if (null == folderPath)
            {
                Show.Error("Please select a folder to upload.");
                return false;
            }
            return true;
        }

        public void UploadFilesWithDialog(THRUFolder folder)
        {
            string pathToRemoteFolder = FilePathUtil.CreatePath(folder, explorer.Model);
            ITransferDestinationDialog dlg = transferDialogsFactory.GetUploadFilesDialog();
            // No validator is passed, so any file selection is accepted.
            ShowDlgAndStartUpload(dlg, folder, pathToRemoteFolder, null);
        }

        private void ShowDlgAndStartUpload(ITransferDestinationDialog dlg, THRUFolder folder,
                                           string pathToRemoteFolder,
                                           Converter<IList<string>, bool> selectionValid)
        {
            bool repeat;
            do
            {
                repeat = false;
                // Cancelling the dialog ends without uploading anything.
                if (DialogResult.OK != dlg.Show())
                {
                    return;
                }
                if (null != selectionValid)
                {
                    // A rejected selection sets repeat and shows the same dialog again, until a
                    // valid choice or a cancel.
                    repeat = !selectionValid(dlg.SelectedItems);
                }
            } while (repeat);

            // Dialog uploads always go to the default server key resolved to its actual server.
            IServerKey server = cpRegistry.GetActualServer(ServerKeys.Default);
            List<ITransferItem> items = CreateItemsFromPath(dlg.SelectedItems, server, folder, pathToRemoteFolder);
            DoUpload(server, folder, pathToRemoteFolder, items, true);
        }

        private void DoUpload(IServerKey server, THRUFolder folder, string destinationPath, List<ITransferItem> items,
                              bool restoreFromTray)
        {
            // Declining the confirmation for a large batch drops the whole upload without a
            // message.
            if (ConfirmUpload(items.Count))
            {
                try
                {
                    // Runs before the form is shown, so a permission failure goes straight to
                    // HandleTransferAddError without displaying the upload tab.
                    transferUtils.CheckCanUpload(server, folder.Data.FolderID, false);
                    TmStartupParams startupParams = new TmStartupParams(true, true);
                    startupParams.ForceRestoreFromTray = restoreFromTray;
                    appController.DisplayTransferManagerForm(TransferManagerFormTab.UPLOAD_TAB, startupParams);
                    // Only items with no remaining queued duplicate come back; for the others the
                    // existing queue entries are kept.
                    List<ITransferItem> existingItems = FilterExistingItems(server, folder, items);
                    foreach (ITransferItem item in existingItems)
                    {
                        item.Prepare();
                    }
                    // Subscribers see the filtered, prepared items before they enter the queue.
                    Fire.Event(BeforeItemsStart, existingItems);
                    uploadQueue.AddItemsRange(existingItems);
                    uploadQueue.Start();
                }
                catch (Exception ex)
                {
                    // The original items list, not the filtered one, decides the wording of the
                    // error message.
                    HandleTransferAddError(ex, destinationPath, items);
                }
            }
        }

        public event Action<List<ITransferItem>> BeforeItemsStart ;

        private List<ITransferItem> CreateItemsFromPath(IList<string> paths, IServerKey server, THRUFolder folder, string destinationPath)
      {
            List<ITransferItem> items = new List<ITransferItem>();
            foreach (string path in paths)
            {
                try
                {
                    // A FileNotFoundException from the factory is swallowed, so missing paths are
                    // skipped and the result may be shorter than paths, or empty.
                    items.Add(itemFactory.CreateUploadItem(server, uploadQueue, path, folder.Data.FolderID,
                                                           destinationPath));
                }
                catch (FileNotFoundException)
                {
                    // ignore
                }
            }
            return items;
        }


        private static bool ConfirmUpload(int count)
        {
            // Example: 499 items pass without a prompt; 500 or more ask the user, and only Yes
            // continues.
            if (count < 500) return true;

            string message =
                String.Concat(
                    "You have selected to upload ", count, " files and/or folders.\n",
                    "Addition of these files and/or folders to the upload queue may take up to a minute.\n",
                    "During this time the program may not respond to your actions.\n\n",
                    "Are you sure you want to proceed with upload of the selected files and folders?");
            DialogResult result = Show.Confirm(message, MessageBoxIcon.Exclamation);
            return (result == DialogResult.Yes);
        }
       
        private void HandleTransferAddError(Exception ex, string path, List<ITransferItem> items)
        {
            log.Debug("Exception while uploading", ex);
            if (ex is ServerChangedException)
            {
                // A server change is not reported here; it propagates out of DoUpload to whoever
                // started the upload.
                throw ex;
            }
            if (ex is UploadForbiddenException)
            {
                messageUtils.ShowUploadForbiddenErrorMessage(path);
            }
            else if (ex is UserNotLoggedInException)
            {
                messageUtils.ShowUserNotLoggedInErrorMessage();
            }
            else
            {
                // Any other error is shown in a generic dialog naming the destination path.
                string message = "Could not start upload of selected " + FilesOrFolder(items) + " to\n" + path + "\n";
                Show.Error(message, ex);
            }
        }

        private static string FilesOrFolder(List<ITransferItem> items)
        {
            // A single folder item is called "folder"; otherwise the word comes from Plural.Name
            // for "file" with the item count, even when the items include folders.
            if (items.Count == 1 && items[0] is IFolderTransferItem)
            {
                return "folder";
            }
            return Plural.Name("file", items.Count);
        }

        #region Duplication checking

        /// <summary>
        /// For each new item, looks at the queued items with the same server, destination folder
        /// and local path. Active duplicates are collected for a dialog, pending ones are prepared
        /// again and kept, and any other duplicate, such as a completed or aborted one, is removed
        /// from the queue. A new item is returned only when none of its duplicates is left, so a
        /// pending or active duplicate keeps its queue entry instead of a second one being added.
        /// </summary>
        private List<ITransferItem> FilterExistingItems(IServerKey actualServer, THRUFolder folder, List<ITransferItem> items)
        {
            Dictionary<ITransferItem, IList<ITransferItem>> duplicateItems = GetDuplicateUploadItems(uploadQueue, actualServer, folder, items);
            List<ITransferItem> newItems = new List<ITransferItem>();
            List<ITransferItem> duplicates = new List<ITransferItem>();
            foreach (KeyValuePair<ITransferItem, IList<ITransferItem>> entry in duplicateItems)
            {
                // Yields to the message loop so the UI keeps responding while many items are
                // checked.
                Application.DoEvents();
                ITransferItem item = entry.Key;
                IList<ITransferItem> duplicateList = entry.Value;
                for (int i = 0; i < duplicateList.Count; i++)
                {
                    ITransferItem duplicate = duplicateList[i];
                    if (duplicate.Status == TransferStatus.ACTIVE)
                    {
                        duplicates.Add(duplicate);
                    }
                    else if (duplicate.Status == TransferStatus.PENDING)
                    {
                        duplicate.Prepare();
                    }
                    else
                    {
                        uploadQueue.AbortAndRemove(duplicate);
                        duplicateList.Remove(duplicate);
                        // Removing from the list shifts later entries down, so the index steps
                        // back to look at the entry that moved into this slot.
                        i--;
                    }
                }
                if (duplicateList.Count == 0) newItems.Add(item);
            }
            if (duplicates.Count > 0)
            {
                IDuplicateItemDialog dialog = transferDialogsFactory.GetDuplicateUploadItemsDialog();
                DuplicateItemsAction action = dialog.ShowDialog(duplicates);
                // With RESTART, only duplicates still active when the dialog closes are restarted;
                // any other choice leaves them as they are. Either way the new items matching them
                // are not added.
                if (action == DuplicateItemsAction.RESTART)
                {
                    foreach (ITransferItem duplicateItem in duplicates)
                    {
                        if (duplicateItem.Status == TransferStatus.ACTIVE)
                        {
                            duplicateItem.Restart();
                        }
                    }
                }
            }
            return newItems;
        }

        private static Dictionary<ITransferItem, IList<ITransferItem>> GetDuplicateUploadItems(IMainTransferQueue queue,
            IServerKey server, THRUFolder folder, List<ITransferItem> items)
        {
            Debug.Assert(!server.IsDefault);
            Dictionary<ITransferItem, IList<ITransferItem>> duplicateItems = new Dictionary<ITransferItem, IList<ITransferItem>>();
            foreach (ITransferItem item in items)
            {
                Application.DoEvents();
                TransferItemSearchCriteria criteria = new TransferItemSearchCriteria();
                criteria.Server = server;
                criteria.DestinationFolderId = folder.Data.FolderID;
                criteria.LocalPath = item.LocalPath;
                // Dictionary.Add throws if the same item instance appears twice in items; each key
                // maps to the list the queue returned, which FilterExistingItems then edits in
                // place.
                duplicateItems.Add(item, queue.FindItems(criteria));
            }
            return duplicateItems;
        }

        #endregion
    }
}
