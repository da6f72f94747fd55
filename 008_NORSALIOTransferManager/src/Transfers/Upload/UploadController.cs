/*
 * Drives the upload tab of the transfer manager: it turns queue items into list rows, tooltips,
 * icons and context-menu entries, and keeps the remote explorer view in step with finished
 * uploads. The constructor subscribes to queue add, remove and sub-item status events, and
 * DoDispose removes the same three handlers. Folder items that reach a completed status trigger
 * silent refreshes of their remote folder. Distribution membership, looked up in the registry,
 * drives the extra list column, the tooltip block, the "select distribution items" menu entry and
 * the widening of removals to whole distributions. UploadErrorMessageUtils picks one of several
 * error dialogs by the kind of failed item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.FS;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.Actions;
using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.Common.GUI.IconExtractors;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using NORSALIO.Common.Utils;
using NORSALIO.Distribution;
using NORSALIO.TransferManager.Config;
using NORSALIO.TransferManager.Distribution.Processing;
using NORSALIO.TransferManager.Explorer;
using NORSALIO.TransferManager.Transfers.Common;
using NORSALIO.TransferManager.Transfers.Common.ErrorHandling;
using NORSALIO.TransferManager.Transfers.Common.GUI;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Common.Queue;
using CollectionUtils = NORSALIO.Common.CollectionUtils;
using StringUtils = NORSALIO.Common.StringUtils;

namespace NORSALIO.TransferManager.Transfers.Upload
{
    public class UploadController : TransferController
    {
        /// <summary>
        /// Placeholders are status, distribution block, local path and destination path; the
        /// distribution block is either empty or ends in its own line break, so the path lines
        /// follow directly in both cases.
        /// </summary>
        private const string FILE_TOOLTIP_MESSAGE = "{0}\r\n\r\n{1}" +
                                                    "Local path: {2}\r\nDestination path: {3}";
        /// <summary>
        /// Placeholders are the subject cut to 50 characters, the remaining size with units and the
        /// formatted remaining time.
        /// </summary>
        private const string DISTRO_TOOLTIP_MESSAGE = "Distribution: {0}\r\nDistribution remaining: {1} / {2}\r\n";
        /// <summary>
        /// The first placeholder takes the whole file tooltip; the second takes the local path of
        /// the active file inside the folder.
        /// </summary>
        private const string FOLDER_TOOLTIP_MESSAGE = "{0}\r\nNow uploading: {1}";
        
        /// <summary>
        /// Created once in InitMenu and added again to each context menu built for an item that
        /// belongs to a distribution.
        /// </summary>
        private MenuItem selectDistributionItems;
        private IDistTransferItemsRegistry distTransferItemsRegistry;
        private IAction selectDistributionItemsAction;
        /// <summary>
        /// Written by AdditionalFillContextMenu and read by OnSelectDistributionItems, so the menu
        /// action acts on whichever item last had its context menu filled.
        /// </summary>
        private DistributionCreate selectedDistribution;
        private IExplorerMediator explorer;

        /// <summary>
        /// The three queue handlers attached here must match the ones DoDispose detaches, or the
        /// disposed controller keeps receiving queue events.
        /// </summary>
        public UploadController(IMainTransferQueue uploadQueue, ITransferDialogsFactory dlgFactory, ITransferRateCounter uploadRateCounter, ITransferDetailsRegistry detailsRegistry, IRestartOptionFactory restartOptionFactory, ITMConfigurationModel config, IExplorerMediator explorerMediator, IDistTransferItemsRegistry distTransferItemsRegistry)
            : base(uploadQueue, dlgFactory, uploadRateCounter, detailsRegistry, restartOptionFactory, config)
        {
            explorer = explorerMediator;
            this.distTransferItemsRegistry = distTransferItemsRegistry;
            
            transferQueue.SubItemStatusChanged += OnUploadStatusChanged;
            transferQueue.ItemRemoved += OnUploadItemRemoved;
            transferQueue.ItemAdded += OnUploadItemAdded;
        }

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so each status is registered once; errors show
        /// red, completed-with-errors orange and active rows bold, and disconnects use a rule built
        /// from the restart options.
        /// </summary>
        protected override void FillStatusDisplayRules(Dictionary<TransferStatus, StatusDisplayRule> statusDisplayRules)
        {
            statusDisplayRules.Add(TransferStatus.ABORTED_BY_USER, new StatusDisplayRule("Interrupted", "Upload of this item has been interrupted by user"));
            StatusDisplayRule abortedOnError = new StatusDisplayRule("Error", "Error: {0}");
            abortedOnError.Color = Color.Red;
            statusDisplayRules.Add(TransferStatus.ABORTED_ON_ERROR, abortedOnError);
            StatusDisplayRule active = new StatusDisplayRule("Active", "Upload of this item is in progress");
            active.Bold = true;
            statusDisplayRules.Add(TransferStatus.ACTIVE, active);
            StatusDisplayRule completedWithErrors = new StatusDisplayRule("Completed/Errors", "Upload is completed but some errors occurred");
            completedWithErrors.Color = Color.Orange;
            statusDisplayRules.Add(TransferStatus.COMPLETED_WITH_ERRORS, completedWithErrors);
            statusDisplayRules.Add(TransferStatus.PENDING, new StatusDisplayRule("Pending", "Upload of this item is not started yet"));
            statusDisplayRules.Add(TransferStatus.PREPARING, new StatusDisplayRule("Preparing", "Preparing files and folders for the upload"));
            statusDisplayRules.Add(TransferStatus.COMPLETED, new StatusDisplayRule("Completed", "Upload of this item completed successfully"));
            statusDisplayRules.Add(TransferStatus.INTERRUPTED_ON_DISCONNECT, new NetworkErrorDisplayRule(restartOptions, "Upload"));
        }

        /// <summary>
        /// Only non-folder items get the size handler; OnUploadItemRemoved applies the same folder
        /// test when detaching, so every subscription made here is undone.
        /// </summary>
        private void OnUploadItemAdded(ITransferItem item)
        {
            TransferItemTypeRecognizer fileTransferItemTypeRecognizer = new TransferItemTypeRecognizer();
            if (!fileTransferItemTypeRecognizer.IsFolder(item))
            {
                item.ItemSizeChanged += OnUploadItemSizeChanged;
            }
        }

        /// <summary>
        /// The size increase is ignored; the whole row is redrawn from the item's current state.
        /// </summary>
        private void OnUploadItemSizeChanged(ITransferItem item, long increase)
        {
            UpdateView(item);
        }

        private void OnUploadItemRemoved(int index, ITransferItem item)
        {
            TransferItemTypeRecognizer fileTransferItemTypeRecognizer = new TransferItemTypeRecognizer();
            if (!fileTransferItemTypeRecognizer.IsFolder(item))
            {
                item.ItemSizeChanged -= OnUploadItemSizeChanged;
            }

            // The cast yields null for file items, which RefreshFolder ignores, so only removed
            // folders can trigger an explorer refresh.
            RefreshFolder(item as IFolderTransferItem);
        }

        /// <summary>
        /// Raised for any sub-item status change, but RefreshFolder acts only once the folder item
        /// itself is completed.
        /// </summary>
        private void OnUploadStatusChanged(int index, ITransferItem item, TransferStatus prevStatus)
        {
            RefreshFolder(item as IFolderTransferItem);
        }

        /// <summary>
        /// Nothing happens unless the destination folder is already present in the explorer model;
        /// the visitor builds a file or folder entry from the item's data, and that single entry is
        /// added and selected.
        /// </summary>
        private void AddItemToBrowserAndSelect(ITransferItem item)
        {
            THRUFolderKey folderKey = THRUFolderKey.ById(item.DestinationFolderId);
            if (explorer.Model.GetEntry(folderKey) != null)
            {

                IModelEntry entry = null;
                TransferItemVisitor visitor = new TransferItemVisitor(fileItem => entry = THRUFile.FromData(fileItem.FileData), folderItem => entry = THRUFolder.FromData(folderItem.FolderData));
                item.Accept(visitor);
                explorer.AddWithSelection(folderKey, CollectionUtils.New.List(entry));
            }
        }

        private void RefreshFolder(IFolderTransferItem folderItem)
        {
            // Refreshes run only for folders with a non-zero Id whose status is COMPLETED or
            // COMPLETED_WITH_ERRORS.
            if (folderItem != null && folderItem.Id != 0 &&
                (folderItem.Status == TransferStatus.COMPLETED || folderItem.Status == TransferStatus.COMPLETED_WITH_ERRORS))
            {
                // The uploaded folder is refreshed itself; its parent is refreshed only when no
                // other queued item targets the same destination folder.
                explorer.SilentRefreshTHRUFolder(THRUFolderKey.ById(folderItem.Id));
                if (!HasItemsWithSameDestination(folderItem))
                    explorer.SilentRefreshTHRUFolder(THRUFolderKey.ById(folderItem.ParentFolderId));
            }
        }

        /// <summary>
        /// Checks whether another queue item shares this item's destination folder. With 0 matches,
        /// or 1 match that is the item itself, it returns false. With 1 match that is another item,
        /// or 2 or more matches, it returns true.
        /// </summary>
        private bool HasItemsWithSameDestination(IFolderTransferItem item)
        {
            TransferItemSearchCriteria searchCriteria = new TransferItemSearchCriteria();
            searchCriteria.DestinationFolderId = item.DestinationFolderId;
            IList<ITransferItem> itemsWithSameDestination = transferQueue.FindItems(searchCriteria);
            return (itemsWithSameDestination.Count == 1 && itemsWithSameDestination[0] != item) || itemsWithSameDestination.Count > 1;
        }

        protected override void SetupRemoveAction(IAction removeAction, ITransferManagerForm tmForm)
        {
            // The Del key and the form's remove-upload controls both trigger the same remove
            // action.
            removeAction.AddShortcut(new KeyStroke("Del"));
            removeAction.AddControls(tmForm.GetControlsForAction(TmActionKind.REMOVE_UPLOAD_ITEMS));
        }

        protected override string GetFileTooltip(ITransferItem item)
        {
            string status = StatusDescription(item);
            string distribution = GetDistributionInformation(item);
            // The destination shown joins DestinationPath and the item name with Path.Combine.
            return string.Format(FILE_TOOLTIP_MESSAGE, status, distribution, item.LocalPath, System.IO.Path.Combine(item.DestinationPath, item.Name));
        }

        /// <summary>
        /// Returns an empty string for items outside a distribution. Otherwise it sums the
        /// remaining size over all of the distribution's items and estimates the time from the
        /// controller's current upload rate.
        /// </summary>
        private string GetDistributionInformation(ITransferItem item)
        {
            string information = "";
            DistributionCreate dist = distTransferItemsRegistry.GetDistributionForItem(item);
            if (dist != null)
            {
                List<ITransferItem> items = distTransferItemsRegistry.GetItemsForDistribution(dist);
                long sizeRemain = Remaining.Size(items);
                TimeSpan timeRemain = Remaining.Time(sizeRemain, rateCounter.GetTransferRate());

                string distSubject = StringUtils.Cut.WithDots(dist.NotEmptySubject, 50);
                string distSizeReminaing = SizeUtils.GetSizeWithUnits(sizeRemain);
                string distTimeRemaining = TimeUtils.FormatTime(timeRemain);
                information = string.Format(DISTRO_TOOLTIP_MESSAGE, distSubject, distSizeReminaing, distTimeRemaining);
            }
            return information;
        }

        /// <summary>
        /// The visitor walks the whole subtree; if several files are active, the last one visited
        /// is reported, and with none the plain file tooltip is used.
        /// </summary>
        protected override string GetFolderTooltip(IFolderTransferItem item)
        {
            ActiveFileRetriever activeResultRetreiver = new ActiveFileRetriever();
            item.Traverse(activeResultRetreiver);
            if (activeResultRetreiver.ActiveItem != null)
            {
                return string.Format(FOLDER_TOOLTIP_MESSAGE, GetFileTooltip(item), activeResultRetreiver.ActiveItem.LocalPath);
            }
            else
            {
                return GetFileTooltip(item);
            }
        }

        /// <summary>
        /// Only COMPLETED items are added to the browser and selected; COMPLETED_WITH_ERRORS and
        /// aborted items are not.
        /// </summary>
        protected override void HandleItemRemoved(ITransferItem item)
        {
            if (item.Status == TransferStatus.COMPLETED)
            {
                AddItemToBrowserAndSelect(item);
            }
        }

        /// <summary>
        /// A folder that still exists on disk takes its icon from the local file system; otherwise
        /// a generic remote-folder icon is used, and files take their icon from the local path.
        /// </summary>
        protected override int IconIndex(ITransferItem item, IImageListAdapter icons)
        {
            if (item is IFolderTransferItem)
            {
                if (Directory.Exists(item.LocalPath))
                {
                    FSObjectKey entryKey = FSObjectKey.FromPath(item.LocalPath);
                    FolderIconExtractor iconExtractor = new FolderIconExtractor(entryKey, icons);
                    return iconExtractor.ExtractIcon();
                }
                else
                {
                    THRUFolderIconExtractor iconExtractor = new THRUFolderIconExtractor
                        (0, icons, false);
                    return iconExtractor.ExtractIcon();
                }
            }
            else
            {
                FileIconExtractor extractor = new FileIconExtractor(item.LocalPath, icons);
                return extractor.ExtractIcon();
            }
        }

        /// <summary>
        /// Mirrors the constructor's subscriptions.
        /// </summary>
        protected override void DoDispose()
        {
            transferQueue.SubItemStatusChanged -= OnUploadStatusChanged;
            transferQueue.ItemAdded -= OnUploadItemAdded;
            transferQueue.ItemRemoved -= OnUploadItemRemoved;
        }

        /// <summary>
        /// Widths are fractions of the available width and sum to 0.984, so with width 1000 the
        /// columns are 34, 120, 230, 100, 100, 100, 100 and 200. The first column has no caption
        /// and shows the distribution icon, matching the sub-item DecorateViewCreation inserts at
        /// position 0.
        /// </summary>
        protected override LvColumnDescription[] ColumnDescriptions(IImageListAdapter icons, int width)
        {
            int iconIndex = new DistributionIconExtractor("DistributionFolder", icons).ExtractIcon();
            return new LvColumnDescription[]{
                new LvColumnDescription("", "Belongs To Distribution", HorizontalAlignment.Right, width*0.034f, true, iconIndex),
                new LvColumnDescription("Status", "Upload Status", HorizontalAlignment.Left, width*0.12f),
                new LvColumnDescription("Item", "Upload Item", HorizontalAlignment.Left,  width*0.23f),
                new LvColumnDescription("Size", "Size", HorizontalAlignment.Right,  width*0.1f),
                new LvColumnDescription("Progress", "Upload Progress", HorizontalAlignment.Right, width*0.1f),
                new LvColumnDescription("Uploaded", "Bytes Uploaded", HorizontalAlignment.Right,  width*0.1f),
                new LvColumnDescription("Time Left", "Estimated Time Left", HorizontalAlignment.Right, width*0.1f),
                new LvColumnDescription("Upload To", "Destination Folder", HorizontalAlignment.Left,  width*0.2f)};
        }

        protected override TransferManagerFormTab RelatedTab
        {
            get { return TransferManagerFormTab.UPLOAD_TAB; }
        }

        protected override ITransferPaths GetPathsForFolder(IFolderTransferItem folder)
        {
            return new UploadPaths(folder);
        }

        /// <summary>
        /// Captures the folder's local path as source and its remote path as destination when
        /// created.
        /// </summary>
        private class UploadPaths : ITransferPaths
        {
            public UploadPaths(IFolderTransferItem folder)
            {
                sourcePath = folder.LocalPath;
                destinationPath = folder.RemotePath;
            }

            /// <summary>
            /// Strips the folder's remote path plus one separator character: for destination "/a/b"
            /// and item "/a/b/c/d.txt" it returns "c/d.txt". The prefix check is a Debug.Assert,
            /// and the item path must be longer than the folder path for Substring to succeed.
            /// </summary>
            public string GetShortPath(ITransferItem transferItem)
            {
                System.Diagnostics.Debug.Assert(transferItem.RemotePath.IndexOf(destinationPath) == 0);
                return transferItem.RemotePath.Substring(destinationPath.Length + 1);
            }

            private string sourcePath;
            public string SourcePath
            {
                get { return sourcePath; }
            }

            private string destinationPath;
            public string DestinationPath
            {
                get { return destinationPath; }
            }
        }

        /// <summary>
        /// The dialog context gets the distinct distributions of all selected files and folders
        /// before the dialog is created.
        /// </summary>
        protected override IRemoveActiveItemsDialog RemoveActiveItemsDialog(ITransferDialogsFactory dlgFactory, RemoveItemsContext context)
        {
            context.AllDistributions = GetDistributions(context.AllFiles, context.AllFolders);
            return dlgFactory.GetRemoveActiveUploadItemsDialog(context);
        }

        /// <summary>
        /// Folders are scanned before files; each distribution is kept once, in order of first
        /// appearance, with Contains deciding equality.
        /// </summary>
        private List<DistributionCreate> GetDistributions(List<ITransferItem> files, List<ITransferItem> folders)
        {
            List<ITransferItem> allItems = new List<ITransferItem>(folders);
            allItems.AddRange(files);
            List<DistributionCreate> resualt = new List<DistributionCreate>();
            foreach (ITransferItem item in allItems)
            {
                DistributionCreate dist = distTransferItemsRegistry.GetDistributionForItem(item);
                if (dist != null && !resualt.Contains(dist)) resualt.Add(dist);
            }
            return resualt;
        }

        /// <summary>
        /// Recurses into nested folders through Traverse; each active file overwrites ActiveItem,
        /// so after a full walk it holds the last active file or null.
        /// </summary>
        private class ActiveFileRetriever : ITransferItemVisitor
        {
            public ITransferItem ActiveItem = null;
            public void VisitFileTransferItem(IFileTransferItem item)
            {
                if( item.Status == TransferStatus.ACTIVE) ActiveItem = item;
            }

            public void VisitFolderTransferItem(IFolderTransferItem item)
            {
                item.Traverse(this);
            }
        }

        /// <summary>
        /// An empty sub-item is inserted first so every row has a cell under the distribution
        /// column; the icon is set only when the item belongs to a distribution.
        /// </summary>
        protected override void DecorateViewCreation(ITransferItem item, IconedListViewItem viewItem, IImageListAdapter icons)
        {
            ListViewItem.ListViewSubItem distributionSubItem = new ListViewItem.ListViewSubItem();
            viewItem.SubItems.Insert(0, distributionSubItem);

            if (distTransferItemsRegistry.GetDistributionForItem(item) != null)
            {
                int iconIndex = new DistributionIconExtractor("ItemFromDistribution", icons).ExtractIcon();
                viewItem.SetSubItemIconIndex(1, iconIndex);
            }
        }

        /// <summary>
        /// The menu item and its action are built once; the action runs OnSelectDistributionItems
        /// with no arguments and relies on selectedDistribution for its target.
        /// </summary>
        protected override void InitMenu(Actions actions)
        {
            selectDistributionItems = new System.Windows.Forms.MenuItem("Select all items related to this distribution");
            selectDistributionItemsAction = actions.AddSimpleAction(new NoArgsAction(OnSelectDistributionItems));
            selectDistributionItemsAction.AddControl(new MenuActionControl(selectDistributionItems));
        }
        
        /// <summary>
        /// A null or empty item list for the stored distribution leaves the list view selection
        /// unchanged.
        /// </summary>
        private void OnSelectDistributionItems()
        {
            List<ITransferItem> distItems = distTransferItemsRegistry.GetItemsForDistribution(selectedDistribution);
            if (!CollectionUtils.Is.NullOrEmptyList(distItems)) SelectItemsInListView(distItems);
        }

        /// <summary>
        /// selectedDistribution is reset first so a menu for an item outside any distribution
        /// cannot act on a distribution from an earlier menu; a separator is added only when a
        /// folder item is selected.
        /// </summary>
        protected override void AdditionalFillContextMenu(ContextMenu menu, ITransferItem transferItem)
        {
            selectedDistribution = null;
            DistributionCreate dist = distTransferItemsRegistry.GetDistributionForItem(transferItem);
            if (dist != null)
            {
                if (selectedFolderItem != null) menu.MenuItems.Add(new MenuItem("-"));
                selectedDistribution = dist;
                menu.MenuItems.Add(selectDistributionItems);
            }
        }
        
        /// <summary>
        /// Items outside any distribution are kept, and the first item met from each distribution
        /// brings in all of that distribution's items. For example, A in distribution D and B in
        /// none give B followed by every item of D.
        /// </summary>
        protected override List<ITransferItem> GetItemsToRemove(List<ITransferItem> items)
        {
            List<ITransferItem> resualt = new List<ITransferItem>();
            List<DistributionCreate> processedDists = new List<DistributionCreate>();
            foreach (ITransferItem item in items)
            {
                DistributionCreate dist = distTransferItemsRegistry.GetDistributionForItem(item);
                if (dist != null && !processedDists.Contains(dist))
                {
                    processedDists.Add(dist);
                }
                else
                {
                    resualt.Add(item);
                }
            }

            foreach (DistributionCreate dist in processedDists)
            {
                List<ITransferItem> distItems = distTransferItemsRegistry.GetItemsForDistribution(dist);
                if (!CollectionUtils.Is.NullOrEmptyList(distItems)) resualt.AddRange(distItems);
            }
            return resualt;
        }
    }

    /// <summary>
    /// Error dialogs for uploads, all shown through the transfer manager form handler.
    /// </summary>
    public class UploadErrorMessageUtils : ITransferErrorMessageUtils, IUploadErrorMessageUtils, IBadFolderMessage
    {
        public void ShowErrorMessage(string message, ITransferItem item)
        {
            TransferItemTypeRecognizer fileTransferItemTypeRecognizer = new TransferItemTypeRecognizer();
            // The parent check comes first, so a file inside a folder upload gets the folder
            // message saying it was skipped; a standalone file gets the file message, and a folder
            // gets the folder-creation message.
            if (item.Parent != null && !fileTransferItemTypeRecognizer.IsFolder(item))
            {
                ShowFolderUploadErrorMessage(message, item.Parent, item);
            }        
            else if (!fileTransferItemTypeRecognizer.IsFolder(item))
            {
                ShowFileUploadMessage(message, item);
            }
            else if (fileTransferItemTypeRecognizer.IsFolder(item))
            {
                ShowErrorCreatingFolderMessage(message, item);
            }
        }

        private static void ShowErrorCreatingFolderMessage(string message, ITransferItem item)
        {
            string messageFormat = "Error creating folder on the THRU server.\r\n\r\nFolder: {0}\r\nError details: {1}\r\n";
            // The reported folder joins DestinationPath and the item name with a backslash.
            Show.Error(ApplicationController.TransferManagerFormHandler, string.Format(messageFormat, item.DestinationPath + @"\" + item.Name, message));
        }

        private static void ShowFileUploadMessage(string message, ITransferItem item)
        {
            string messageFormat = "Upload of the following file was aborted due to an error.\r\n\r\nFile: {0}\r\nError details: {1}\r\n";
            Show.Error(ApplicationController.TransferManagerFormHandler, string.Format(messageFormat, item.LocalPath, message));
        }

        /// <summary>
        /// Names both the local folder and the local file that failed, and tells the user the file
        /// was skipped.
        /// </summary>
        private static void ShowFolderUploadErrorMessage(string message, ITransferItem folder, ITransferItem item)
        {
            string messageFormat = "Error uploading folder.\r\n\r\nFolder: {0}\r\nFile: {1}\r\nError details: {2}\r\n\r\nThis file has been skipped.";
            Show.Error(ApplicationController.TransferManagerFormHandler, string.Format(messageFormat, folder.LocalPath, item.LocalPath, message));
        }

        /// <summary>
        /// The path argument is shown as given, on its own line, inside the access-denied message.
        /// </summary>
        public void ShowUploadForbiddenErrorMessage(string path)
        {
            string messageFormat = "You do not have the permission to create files and folders in\r\n{0}\r\n\r\nAccess is denied.";
            Show.Error(ApplicationController.TransferManagerFormHandler, string.Format(messageFormat, path));
        }
        public void ShowUserNotLoggedInErrorMessage()
        {
            string message = "You must be logged in to proceed with upload.\r\nPlease set valid connection parameters in the Transfer Manager options.";
            Show.Error(ApplicationController.TransferManagerFormHandler, message);
        }

        public void ShowBadFolderErrorMessage()
        {
            Show.Error(ApplicationController.TransferManagerFormHandler, "The selected folder cannot be uploaded.\nPlease select another folder to upload.\n\nPlease contact your administrator for more information.");
        }
    }
}
