/*
 * Turns a selection of model entries into queued download items and starts the main transfer
 * queue. DownloadToFolder runs a fixed pipeline: build tasks, check server permission and the
 * local folder, drop tasks already queued for the same server and destination, sort, size folders,
 * check free space, show the download tab, then create, prepare and enqueue the items. Every
 * failure in that pipeline is caught in one place and turned into a user message, except a
 * ServerChangedException, which is rethrown. The class also acts as an item visitor so that folder
 * items are prepared before they reach the queue.
 */
using System;
using System.Collections.Generic;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Common.GUI;
using NORSALIO.TransferManager.Transfers.Common;
using NORSALIO.TransferManager.Transfers.Common.GUI;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Common.Queue;
using NORSALIO.TransferManager.Transfers.Items;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions;
using log4net;

namespace NORSALIO.TransferManager.Transfers.Download
{
    public class DownloadManager : IDownloadManager, ITransferItemVisitor
    {
        private readonly IApplicationController appController;
        private readonly ITransferDialogsFactory transferDialogsFactory;
        private readonly ICPRegistry cpRegistry;
        private readonly IDownloadErrorMessageUtils messageUtils;
        private readonly IDownloadTasksCreator tasksCreator;
        private readonly IFileSystemUtils fileSystemUtils;
        private readonly ITransferItemFactory itemFactory;
        private readonly ITransferUtils transferUtils;
        private readonly IMainTransferQueue downloadQueue;

        public DownloadManager(IApplicationController appController, ITransferItemFactory itemFactory,
            IMainTransferQueue downloadQueue, ITransferDialogsFactory transferDialogsFactory, ITransferUtils transferUtils,
            IFileSystemUtils fileSystemUtils, IDownloadErrorMessageUtils messageUtils, ICPRegistry cpRegistry,
            IDownloadTasksCreator tasksCreator)
        {
            this.transferDialogsFactory = transferDialogsFactory;
            this.cpRegistry = cpRegistry;
            this.transferUtils = transferUtils;
            this.downloadQueue = downloadQueue;
            this.itemFactory = itemFactory;
            this.appController = appController;
            this.fileSystemUtils = fileSystemUtils;
            this.messageUtils = messageUtils;
            this.tasksCreator = tasksCreator;
        }

        public void Download(IList<IModelEntry> selection)
        {
            // Only the first selected path of the dialog is used; any result other than OK returns
            // without doing anything.
            ITransferDestinationDialog dialog = transferDialogsFactory.GetDownloadDestinationDialog();
            if (dialog.Show() != DialogResult.OK)
                return;

            DownloadToFolder(selection, dialog.SelectedItems[0]);
        }

        public void DownloadToFolder(IList<IModelEntry> selection, string destinationPath)
        {
            try
            {
                // Resolves the default key to the concrete server; GetDuplicateDownloadItems
                // asserts it is not the default key, so queue lookups match items stored under the
                // real server.
                IServerKey server = cpRegistry.GetActualServer(ServerKeys.Default);
                var tasks = tasksCreator.CreateTasks(selection);
                // The permission check covers only the source folder of the first task; an empty
                // task list makes the index throw, and the catch below reports that as a general
                // add error.
                CheckCanDownload(server, tasks[0].SourceFolderId, tasks);
                fileSystemUtils.CheckCanCreateFiles(destinationPath);
                // Must run before sizing and the space check, so tasks already active or pending
                // in the queue are neither counted nor downloaded twice.
                List<DownloadTask> toDownload = ProcessExistingItems(server, destinationPath, tasks);
                toDownload.Sort(new DownloadTasksComparer());
                // Folder sizes must be filled in before CheckEnoughSpace sums them; file tasks
                // keep their existing Size.
                ObtainFolderSizes(toDownload, server);
                CheckEnoughSpace(toDownload, destinationPath);             
                TmStartupParams startupParams = new TmStartupParams(true, true);
                startupParams.ForceRestoreFromTray = true; //this forces dialog to show
                appController.DisplayTransferManagerForm(TransferManagerFormTab.DOWNLOAD_TAB, startupParams);
                List<ITransferItem> items = new List<ITransferItem>();
                foreach (var task in toDownload)
                {
                    ITransferItem item = itemFactory.CreateDownloadItem(downloadQueue, task, destinationPath, null);
                    // The visitor call prepares folder items through VisitFolderTransferItem and
                    // leaves file items untouched, before any item is in the queue.
                    item.Accept(this);
                    items.Add(item);
                }
                // Items are added in the sorted task order as one range, and the queue is started
                // only after all of them are in.
                downloadQueue.AddItemsRange(items);
                downloadQueue.Start();
            }
            catch (Exception ex)
            {
                HandleTransferAddError(ex, destinationPath);
            }
        }

        /// <summary>
        /// Sums the sizes of all tasks and compares the total with free space on the destination;
        /// e.g. sizes 300 and 700 with 900 available throw NotEnoughSpaceException(900, 1000,
        /// tasks), while equal values pass.
        /// </summary>
        private void CheckEnoughSpace(IList<DownloadTask> tasks, string destinationPath)
        {
            long needToDownload = 0;
            foreach (var task in tasks)
            {
                needToDownload += task.Size;
            }
            long available = fileSystemUtils.GetAvailableSpace(destinationPath);
            if (available < needToDownload)
            {
                throw new NotEnoughSpaceException(available, needToDownload, tasks);
            }
        }

        /// <summary>
        /// Asks the server for each folder task's size while a global wait cursor is shown; the
        /// last argument to GetFolderSize is passed as false.
        /// </summary>
        private void ObtainFolderSizes(IList<DownloadTask> tasks, IServerKey server)
        {
            using (WaitCursor.Global())
            {
                foreach (var task in tasks)
                {
                    if (task.IsFolder)
                    {
                        task.Size = transferUtils.GetFolderSize(server, task.Id, false);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a copy of the tasks minus those already queued for this server and destination.
        /// Matching ACTIVE items are removed and offered in the duplicate dialog; PENDING items are
        /// prepared in place and removed; items in any other status leave their task in the list,
        /// so it is downloaded again. With RESTART, only items still ACTIVE after the dialog closes
        /// are restarted; any other action leaves them as they are.
        /// </summary>
        private List<DownloadTask> ProcessExistingItems(IServerKey server, string destinationPath, IList<DownloadTask> tasks)
        {
            List<ITransferItem> dialogItems = new List<ITransferItem>();
            List<ITransferItem> items = GetDuplicateDownloadItems(downloadQueue, server, destinationPath, tasks);
            List<DownloadTask> toDownload = new List<DownloadTask>(tasks);
            foreach (var item in items)
            {
                if (item.Status == TransferStatus.ACTIVE)
                {
                    dialogItems.Add(item);
                    RemoveTask(toDownload, item, destinationPath);
                }
                else if (item.Status == TransferStatus.PENDING)
                {
                    item.Prepare();
                    RemoveTask(toDownload, item, destinationPath);
                }

            }
            if (dialogItems.Count > 0)
            {
                IDuplicateItemDialog dialog = transferDialogsFactory.GetDuplicateDownloadItemsDialog();
                var action = dialog.ShowDialog(dialogItems);
                if (action == DuplicateItemsAction.RESTART)
                {
                    foreach (var item in dialogItems)
                    {
                        if (item.Status == TransferStatus.ACTIVE)
                            item.Restart();
                    }
                }
            }
            return toDownload;
        }

        /// <summary>
        /// Removes only the first task whose Id equals the item's Id, and only when the item's
        /// destination equals destinationPath; nothing happens if none matches. The index is used
        /// after the loop breaks, so the list is not changed while it is being enumerated.
        /// </summary>
        private void RemoveTask(System.Collections.IList tasks, ITransferItem item, string destinationPath)
        {
            int index = -1;
            foreach (DownloadTask task in tasks)
            {
                if (task.Id == item.Id && destinationPath == item.DestinationPath)
                {
                    index = tasks.IndexOf(task);
                    break;
                }
            }
            if (index >= 0) tasks.RemoveAt(index);
        }

        /// <summary>
        /// Collects every queued item matching a task's Id under the same server and destination;
        /// one task can contribute several items, and an item appears once per task that matches
        /// it.
        /// </summary>
        private List<ITransferItem> GetDuplicateDownloadItems(IMainTransferQueue queue, IServerKey server, string destinationPath, IList<DownloadTask> tasks)
        {
            System.Diagnostics.Debug.Assert(!server.IsDefault);
            List<ITransferItem> duplicateItems = new List<ITransferItem>();

            foreach (var task in tasks)
            {
                TransferItemSearchCriteria findParentCriteria = new TransferItemSearchCriteria();
                findParentCriteria.Server = server;
                findParentCriteria.DestinationPath = destinationPath;
                findParentCriteria.Id = task.Id; 
                IList<ITransferItem> itemsWithId = queue.FindItems(findParentCriteria);
                if (itemsWithId.Count > 0)
                {
                    duplicateItems.AddRange(itemsWithId);
                }
            }
            return duplicateItems;
        }

        /// <summary>
        /// ServerChangedException is rethrown to the caller of DownloadToFolder; permission, space
        /// and logged-out errors get their own messages, and anything else is reported with its
        /// message text and the destination folder.
        /// </summary>
        private void HandleTransferAddError(Exception ex, string pathToFolder)
        {
            if (ex is ServerChangedException)
            {
                throw ex;
            }
            if (ex is DownloadPermissionException)
            {
                DownloadPermissionException pex = (DownloadPermissionException) ex;
                messageUtils.ShowPermissionRevokedError(pex.FailedFolders, pex.FailedFiles);
            }
            else if (ex is NotEnoughSpaceException)
            {
                messageUtils.ShowNotEnoughSpaceErrorMessage((NotEnoughSpaceException) ex);
            }
            else if (ex is UserNotLoggedInException)
            {
                messageUtils.ShowUserLoggedOutErrorMessage();
            }
            else
            {
                messageUtils.HandleTransferAddError(ex.Message, pathToFolder);
            }
        }

        /// <summary>
        /// Converts a forbidden-download result, or a SOAP fault whose extracted id is
        /// ACCESS_DENIED, into a DownloadPermissionException naming every task, which
        /// HandleTransferAddError then displays.
        /// </summary>
        private void CheckCanDownload(IServerKey server, int sourceFolderId, List<DownloadTask> tasks)
        {
            try
            {
                transferUtils.CheckCanDownload(server, sourceFolderId, false);
            }
            catch (DownloadForbiddenException)
            {
                ThrowDownloadPermissionError(tasks);
            }
            catch (SoapException sex)
            {
                if (WSExceptions.ExtractExceptionId(sex) == WSExceptions.ACCESS_DENIED)
                    ThrowDownloadPermissionError(tasks);
            }
        }

        /// <summary>
        /// Splits the task source paths into folders and files so the permission message can list
        /// them separately; this method always throws.
        /// </summary>
        private static void ThrowDownloadPermissionError(List<DownloadTask> tasks)
        {
            List<string> failedFolders = new List<string>();
            List<string> failedFiles = new List<string>();
            tasks.ForEach(obj =>
            {
                if (obj.IsFolder) failedFolders.Add(obj.SourcePath);
                else failedFiles.Add(obj.SourcePath);
            });
            throw new DownloadPermissionException(failedFolders, failedFiles);
        }

        #region ITransferItemVisitor Members

        public void VisitFileTransferItem(IFileTransferItem item)
        {
            //do nothing
        }

        /// <summary>
        /// Called from DownloadToFolder through item.Accept, so each folder item is prepared before
        /// it is queued.
        /// </summary>
        public void VisitFolderTransferItem(IFolderTransferItem item)
        {
            item.Prepare();
        }

        #endregion

        /// <summary>
        /// Orders tasks by SourcePath using string.CompareTo, which compares culture-sensitively.
        /// </summary>
        private class DownloadTasksComparer : IComparer<DownloadTask>
        {
            public int Compare(DownloadTask x, DownloadTask y)
            {
                return x.SourcePath.CompareTo(y.SourcePath);
            }
        }
    }
}
