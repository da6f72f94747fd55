/*
 * Adapts the shared transfer controller to downloads by supplying the download-specific pieces its
 * base class asks for through overrides: status labels and colours, tooltip text, list columns,
 * icons, the Del shortcut for removing items, the related tab and the remove-active-items dialog.
 * Several hooks are left empty or pass their input through unchanged, so the base class behaviour
 * stands for them. DownloadPaths gives folder transfers a source and destination pair, plus a way
 * to express each contained item's local path relative to the folder's local path.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NORSALIO.Browser;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.Actions;
using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.Common.GUI.IconExtractors;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;

using NORSALIO.TransferManager.Config;
using NORSALIO.TransferManager.Transfers.Common;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Common.Queue;
using NORSALIO.TransferManager.Transfers.Common.GUI;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Transfers.Download
{
    public class DownloadController : TransferController
    {
        /// <summary>
        /// Format arguments are, in order, the status description, the item's local path and its
        /// remote path.
        /// </summary>
        private static readonly string MESSAGE = "{0}\r\n\r\nLocal path: {1}\r\nSource path: {2}";

        public DownloadController(IMainTransferQueue downloadQueue, ITransferDialogsFactory dlgFactory,
            ITransferRateCounter downloadRateCounter, ITransferDetailsRegistry detailsRegistry, 
            IRestartOptionFactory restartOptionFactory, ITMConfigurationModel config)
        : base(downloadQueue, dlgFactory, downloadRateCounter, detailsRegistry, restartOptionFactory, config) {}

        /// <summary>
        /// Uses Dictionary.Add, which throws on a key that is already present, so the dictionary
        /// passed in must not already hold any of these statuses. Each status gets one rule.
        /// </summary>
        protected override void FillStatusDisplayRules(Dictionary<TransferStatus, StatusDisplayRule> statusDisplayRules)
        {
            statusDisplayRules.Add(TransferStatus.ABORTED_BY_USER, new StatusDisplayRule("Interrupted", "Download of this item has been interrupted by user"));

            // The "{0}" in this description is a placeholder left for formatting, not literal
            // text.
            StatusDisplayRule r = new StatusDisplayRule("Error", "Error: {0}");
            r.Color = Color.Red;
            statusDisplayRules.Add(TransferStatus.ABORTED_ON_ERROR, r);

            StatusDisplayRule r2 = new StatusDisplayRule("Active", "Download of this item is in progress");
            r2.Bold = true;
            statusDisplayRules.Add(TransferStatus.ACTIVE, r2);

            StatusDisplayRule r3 = new StatusDisplayRule("Completed/Errors", "Download of the folder is complete. Some of the folder's files were not downloaded due to errors.");
            r3.Color = Color.Orange;
            statusDisplayRules.Add(TransferStatus.COMPLETED_WITH_ERRORS, r3);

            statusDisplayRules.Add(TransferStatus.PENDING, new StatusDisplayRule("Pending", "Download of this item is not started yet"));
            statusDisplayRules.Add(TransferStatus.PREPARING, new StatusDisplayRule("Preparing", "Preparing files and folders for the download"));
            statusDisplayRules.Add(TransferStatus.COMPLETED, new StatusDisplayRule("Completed", "Download of this item completed successfully"));
            // Interrupted-by-disconnect items get a network rule built from the inherited
            // restartOptions, not a fixed text.
            statusDisplayRules.Add(TransferStatus.INTERRUPTED_ON_DISCONNECT, new NetworkErrorDisplayRule(restartOptions, "Download"));
        }

        protected override void SetupRemoveAction(IAction removeAction, ITransferManagerForm tmForm)
        {
            removeAction.AddShortcut(new KeyStroke("Del"));
            removeAction.AddControls(tmForm.GetControlsForAction(TmActionKind.REMOVE_DOWNLOAD_ITEMS));
        }

        /// <summary>
        /// With an example status of "Pending" the tooltip reads the status description, a blank
        /// line, then the "Local path:" and "Source path:" lines.
        /// </summary>
        protected override string GetFileTooltip(ITransferItem item)
        {
            return string.Format(MESSAGE, StatusDescription(item), item.LocalPath, item.RemotePath);
        }

        /// <summary>
        /// Folders reuse the file tooltip, because a folder item is also an ITransferItem.
        /// </summary>
        protected override string GetFolderTooltip(IFolderTransferItem item)
        {
            return GetFileTooltip(item);
        }

        protected override void HandleItemRemoved(ITransferItem item)
        {}

        protected override void DoDispose()
        { }

        /// <summary>
        /// Folder items take their icon from FolderType, and every other item takes it from its
        /// Name. The returned value is an index into the image list adapter.
        /// </summary>
        protected override int IconIndex(ITransferItem item, IImageListAdapter icons)
        {
            if (item is IFolderTransferItem)
            {
                int fType = ((IFolderTransferItem)item).FolderType;
                return new THRUFolderIconExtractor(fType, icons, false).ExtractIcon();
            }
            else 
            {
                return new FileIconExtractor(item.Name, icons).ExtractIcon();
            }
        }

        /// <summary>
        /// The width fractions add up to 0.97 of the given width. For a width of 1000 this gives
        /// 120, 250, 100, 100, 100, 100 and 200.
        /// </summary>
        protected override LvColumnDescription[] ColumnDescriptions(IImageListAdapter icons, int width)
        {
            return new LvColumnDescription[]
			{
				new LvColumnDescription("Status",  "Download Status", HorizontalAlignment.Left, width * 0.12f),
				new LvColumnDescription("Item",  "Download Item", HorizontalAlignment.Left, width * 0.25f),
				new LvColumnDescription("Size", "Size", HorizontalAlignment.Right, width * 0.1f),
				new LvColumnDescription("Progress",  "Download Progress", HorizontalAlignment.Right, width * 0.1f),
				new LvColumnDescription("Downloaded", "Bytes Downloaded", HorizontalAlignment.Right, width * 0.1f),
				new LvColumnDescription("Time Left",  "Estimated Time Left", HorizontalAlignment.Right, width * 0.1f),
				new LvColumnDescription("Download To",  "Destination Folder", HorizontalAlignment.Left, width * 0.2f)
			};
        }

        protected override TransferManagerFormTab RelatedTab
        {
            get { return TransferManagerFormTab.DOWNLOAD_TAB; }
        }

        protected override ITransferPaths GetPathsForFolder(IFolderTransferItem folder)
        {
            return new DownloadPaths(folder);
        }

        protected override IRemoveActiveItemsDialog RemoveActiveItemsDialog(ITransferDialogsFactory dlgFactory, RemoveItemsContext context)
        {
            return dlgFactory.GetRemoveActiveDownloadItemsDialog(context);
        }

        protected override void DecorateViewCreation(ITransferItem item, IconedListViewItem viewItem, IImageListAdapter icons)
        {}

        protected override void InitMenu(Actions actions)
        {}

        protected override void AdditionalFillContextMenu(ContextMenu menu, ITransferItem transferItem)
        { }

        /// <summary>
        /// No filtering: every item asked for is removed, and the same list instance is returned.
        /// </summary>
        protected override List<ITransferItem> GetItemsToRemove(List<ITransferItem> items)
        {
            return items;
        }
    }

    /// <summary>
    /// Holds the remote and local roots of a single folder transfer, read once from the folder in
    /// the constructor.
    /// </summary>
    internal class DownloadPaths : ITransferPaths
    {
        private string sourcePath;
        private string destinationPath;

        public string SourcePath
        {
            get { return sourcePath; }
        }

        public string DestinationPath
        {
            get { return destinationPath; }
        }

        public DownloadPaths(IFolderTransferItem folder)
        {
            sourcePath = folder.RemotePath;
            destinationPath = folder.LocalPath;
        }

        /// <summary>
        /// Drops the destination prefix plus one separator character. With destinationPath
        /// "C:\Dl\Docs" and an item LocalPath of "C:\Dl\Docs\sub\a.txt", the result is "sub\a.txt".
        /// </summary>
        public string GetShortPath(ITransferItem transferItem)
        {
            // The prefix check runs only in debug builds. In release builds the Substring runs
            // unchecked.
            System.Diagnostics.Debug.Assert(transferItem.LocalPath.IndexOf(destinationPath) == 0);
            return transferItem.LocalPath.Substring(destinationPath.Length + 1);
        }
    }
}
