/*
 * Drives a list view of transfer queue items for one tab of the transfer manager form. After Init
 * it mirrors the queue's add, remove and status-change events into list rows, and refreshes active
 * rows and the rate and remaining totals on a timer. It also handles removal, the context menu and
 * the folder-details action. Each row sits at the same index as its item in transferQueue.Items,
 * and many handlers index the queue with a row index, so the two must stay in step. Subclasses
 * supply columns, icons, status rules, tooltips and removal policy through the abstract members,
 * and Init must run before the other members.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using NORSALIO.Common.Utils;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Common.Queue;
using NORSALIO.TransferManager.Config;
using Timer = System.Windows.Forms.Timer;
using CollectionUtils = NORSALIO.Common.CollectionUtils;

namespace NORSALIO.TransferManager.Transfers.Common.GUI
{
    public abstract class TransferController : ITransferController
    {
        protected IMainTransferQueue transferQueue;
        protected ITransferRateCounter rateCounter;
        protected IFolderTransferItem selectedFolderItem;
        protected IRestartOptions restartOptions;

        public TransferController(IMainTransferQueue transferQueue, ITransferDialogsFactory dlgFactory, ITransferRateCounter rateCounter,  ITransferDetailsRegistry detailsRegistry, IRestartOptionFactory restartOptionFactory, ITMConfigurationModel config)
        {
            this.transferQueue = transferQueue;
            this.dlgFactory = dlgFactory;
			this.rateCounter = rateCounter;
            this.detailsRegistry = detailsRegistry;
            // Read-only restart options, used here to fill the restart delay into the
            // interrupted-on-disconnect tooltip.
            this.restartOptions = restartOptionFactory.CreateReadOnlyRetryOptions(config);
        }

        public void Init(ITransferManagerForm tmForm, ITransferDisplay transferDisplay, NORSALIO.Common.GUI.Actions.Actions actions)
        {
            this.tmForm = tmForm;
            this.transferDisplay = transferDisplay;
            // Status rules must be filled before the first UpdateView below, because building each
            // row reads them through TransferView.Update.
            FillStatusDisplayRules(statusDisplayRules);
            transferQueue.ItemAdded += ItemAdded;
            transferQueue.ItemRemoved += ItemRemoved;
            transferQueue.SubItemStatusChanged += ItemStatusChanged;
            rateCounter.Reset();

            TransferList.AutosizeColumns = true;
            TransferList.EmptyMessage = "";
            TransferList.CreateColumns(ColumnDescriptions(transferDisplay.TransferImages, TransferList.Width));
            TransferList.SelectedIndexChanged += SelectedIndexChanged;
			// Created before the initial fill for the same reason: every row update runs this
			// shared visitor to get its tooltip.
			tooltipGetter = new TransferTooltipGetter(GetFileTooltip, GetFolderTooltip);
            // Builds rows for items already queued; later changes arrive through the queue events
            // subscribed above.
            UpdateView(transferQueue);
            tmForm.TabSwitch += TmFormTabSwitch; 
            removeAction = actions.AddSimpleAction(new NoArgsAction(RemoveSelectedItems));
            SetupRemoveAction(removeAction, tmForm);
            // Remove starts disabled unless rows are already selected.
            removeAction.Enabled = HasSelection;

            showDetailsMenuItem = new MenuItem("View folder files");
            showDetailsAction = actions.AddSimpleAction(new NoArgsAction(OnShowDetailsForm));
            showDetailsAction.AddControl(new MenuActionControl(showDetailsMenuItem));

            InitMenu(actions);

            ((ListView)transferDisplay.TransferView).ItemActivate += OnItemActivate;

            // Windows Forms timer, so each tick runs on the UI thread that owns the list view.
            updateTimer = new Timer();
            updateTimer.Interval = 1100;
            updateTimer.Tick += OnUpdateTimer;
            updateTimer.Start();
        }

        /// <summary>
        /// Selects each row whose Tag is one of the given items; other rows keep their current
        /// selection. The cost is rows times items.
        /// </summary>
        protected void SelectItemsInListView(List<ITransferItem> selectedItems)
        {
            foreach (IconedListViewItem viewItem in TransferList.Items)
            {
                foreach (ITransferItem item in selectedItems)
                {
                    if (viewItem.Tag == item)
                    {
                        viewItem.Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// When a row is activated and the focused row is a folder, the details action is enabled
        /// unless the folder is still PREPARING. The action then runs only when exactly one row is
        /// selected.
        /// </summary>
        void OnItemActivate(object sender, EventArgs e)
        {
            var focusedItem = transferDisplay.TransferView.FocusedItem;
            if (IsEnabledShowDetails(focusedItem))
            {
                showDetailsAction.Enabled = (transferQueue.Items[focusedItem.Index].Status != TransferStatus.PREPARING);
            }

            if (showDetailsAction.Enabled && transferDisplay.TransferView.SelectedCount == 1)
                showDetailsAction.Execute();
        }

        /// <summary>
        /// Opens the details form for the focused folder row, using the row index to read the queue
        /// item; PREPARING folders are ignored.
        /// </summary>
        void OnShowDetailsForm()
        {
            ListViewItem focusedItem = transferDisplay.TransferView.FocusedItem;
            if (IsEnabledShowDetails(focusedItem))
            {
                IFolderTransferItem itemForDetails = (IFolderTransferItem)transferQueue.Items[focusedItem.Index];
                if (itemForDetails.Status != TransferStatus.PREPARING)
                {
                    ITransferPaths itemPath = GetPathsForFolder(itemForDetails);
                    ITransferDetailsController details = detailsRegistry.GetDetailsFor(itemForDetails, itemPath); 
                    details.ShowForm();
                }
            }
        }

        /// <summary>
        /// True only for a non-null row whose queue item at the same index is recognised as a
        /// folder.
        /// </summary>
        bool IsEnabledShowDetails(ListViewItem item)
        {
            if (item != null)
            {
                ITransferItem transferItem = transferQueue.Items[item.Index];
                TransferItemTypeRecognizer tTypeRecognizer = new TransferItemTypeRecognizer();
                if (tTypeRecognizer.IsFolder(transferItem))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// For folder rows, adds the shared 'View folder files' entry and enables its action unless
        /// the folder is PREPARING. The subclass then adds its own entries. A null row leaves the
        /// menu untouched.
        /// </summary>
        public void FillContextMenu(ListViewItem item, ContextMenu menu)
        {
            if (item != null)
            {
                if (IsEnabledShowDetails(item))
                {
                    menu.MenuItems.Add(showDetailsMenuItem);
                    showDetailsAction.Enabled = (transferQueue.Items[item.Index].Status != TransferStatus.PREPARING);
                }

                AdditionalFillContextMenu(menu, transferQueue.Items[item.Index]); 
            }
        }


        protected abstract void DecorateViewCreation(ITransferItem item, IconedListViewItem viewItem, IImageListAdapter icons);
        protected abstract void FillStatusDisplayRules(Dictionary<TransferStatus, StatusDisplayRule> statusDisplayRules);
        protected abstract void SetupRemoveAction(IAction removeAction, ITransferManagerForm tmForm);
        protected abstract string GetFileTooltip(ITransferItem item);
        protected abstract string GetFolderTooltip(IFolderTransferItem item);
        protected abstract void HandleItemRemoved(ITransferItem item);
        protected abstract void DoDispose();
        protected abstract int IconIndex(ITransferItem item, IImageListAdapter icons);
        protected abstract LvColumnDescription[] ColumnDescriptions(IImageListAdapter icons, int width);

        const string NA = "N/A";
        ITransferDialogsFactory dlgFactory;
        private IAction removeAction;
        private ITransferDisplay transferDisplay;
        private Dictionary<TransferStatus, StatusDisplayRule> statusDisplayRules = new Dictionary<TransferStatus, StatusDisplayRule>();
        private TransferTooltipGetter tooltipGetter;
        private Timer updateTimer;
        /// <summary>
        /// True only while the removal confirmation in RemoveSelectedItems is showing; exposed
        /// through DlgDisplayed.
        /// </summary>
        bool dlgDisplayed = false;
    	private ITransferDetailsRegistry detailsRegistry;
        private ITransferManagerForm tmForm;
        private MenuItem showDetailsMenuItem;
        private IAction showDetailsAction;

        IExtListView TransferList
        {
            get
            {
                return transferDisplay.TransferView;
            }
        }

        /// <summary>
        /// Remove is enabled only when the newly selected tab is this controller's RelatedTab and
        /// rows are selected.
        /// </summary>
        void TmFormTabSwitch(TransferManagerFormTab selectedTab)
        {
            removeAction.Enabled = (selectedTab == RelatedTab) && HasSelection;
        }

        protected abstract TransferManagerFormTab RelatedTab { get; }

        /// <summary>
        /// Disables the whole display when the queue is empty.
        /// </summary>
        void SetTmFormStatus()
        {
            transferDisplay.Enabled = transferQueue.Items.Count > 0;
        }

        /// <summary>
        /// Sums the bytes still to transfer over items with ACTIVE or the enum's default status. An
        /// ACTIVE item counts Size minus ProcessedSize; any other counts its full Size. The rate
        /// label shows the current rate, while the estimate falls back to the previous rate when
        /// the current one is 0. Example: 5000 bytes left at 1000 bytes/sec gives 5 seconds. A
        /// result of 0 seconds is raised to 1, and a rate that is still 0 shows N/A before the
        /// size.
        /// </summary>
        private void UpdateTotalCounters()
        {
            var active = transferQueue.GetItemsWithStatus(TransferStatus.ACTIVE, default(TransferStatus));
            long size = 0;

            foreach (var item in active)
            {
                size += item.Status == TransferStatus.ACTIVE ? item.Size - item.ProcessedSize : item.Size;
            }

            if (active.Count > 0)
            {
                int transferRate = rateCounter.GetTransferRate();
                transferDisplay.TransferRate = String.Format("{0}/sec", SizeUtils.GetSizeWithUnits(transferRate));
                if (transferRate == 0)
                {
                    transferRate = rateCounter.GetPreviousTransferRate();
                }

                int secs = transferRate > 0 ? (int)(size / transferRate) : 0;
                if (secs == 0) secs = 1;
                string remaining = transferRate == 0 ? NA : TimeUtils.FormatTime(new TimeSpan(0, 0, secs));
                transferDisplay.Remaining = String.Format("{0} / {1}", remaining, SizeUtils.GetSizeWithUnits(size));
            }
            else
            {
                transferDisplay.TransferRate = NA;
                transferDisplay.Remaining = NA;
            }
        }

        /// <summary>
        /// Rewrites one row's transfer fields from the item, using baseTransferField as the offset
        /// of the first transfer column.
        /// </summary>
        public void UpdateView(ITransferItem item, IconedListViewItem viewItem)
        {
            TransferView.Update(new TransferViewUpdateArgs(item, viewItem, tooltipGetter, statusDisplayRules, rateCounter, baseTransferField));
        }

        /// <summary>
        /// Inserts the new row at the item's queue index so rows keep queue order; an item not
        /// found in the queue gets no row.
        /// </summary>
        void ItemAdded(ITransferItem item)
        {
            int idx = transferQueue.Items.IndexOf(item);
            if (idx >= 0)
            {
                TransferList.InsertItem(idx, CreateView(item));
            }
            SetTmFormStatus();
        }

        /// <summary>
        /// Clears and rebuilds all rows from the queue. The finally block ends the update and
        /// refreshes enablement even if building a row throws.
        /// </summary>
        void UpdateView(IMainTransferQueue queue)
        {
            try
            {
                TransferList.ClearItems();
                TransferList.BeginUpdate();

                List<IconedListViewItem> views = new List<IconedListViewItem>();
                foreach (ITransferItem item in queue)
                {
                    views.Add(CreateView(item));
                }
                TransferList.AddItems(views);
            }
            finally
            {
                TransferList.EndUpdate();
                SetTmFormStatus();
            }
        }

        /// <summary>
        /// Builds a row tagged with its item. The subclass adds its leading sub-items, then eight
        /// more are appended for the transfer columns, whose TransferView indexes 0 to 6 are offset
        /// by the count before them. Example: if decoration leaves 2 sub-items, the status column
        /// is sub-item 2, and the name column, which also gets the item icon, is sub-item 3.
        /// </summary>
        private IconedListViewItem CreateView(ITransferItem item)
        {
            IconedListViewItem viewItem = new IconedListViewItem();
            // Needed so the per-sub-item font and colour set for the status column take effect.
            viewItem.UseItemStyleForSubItems = false;
            viewItem.Tag = item;

            DecorateViewCreation(item, viewItem, transferDisplay.TransferImages);

            // baseTransferField is shared by all rows and overwritten on each creation. Every row
            // must therefore end up with the same number of leading sub-items, or later updates
            // write to the wrong columns.
            baseTransferField = viewItem.SubItems.Count;
            for (int i = 0; i < 8; i++)
            {
                viewItem.SubItems.Add(new ListViewItem.ListViewSubItem());
            }
            viewItem.SetSubItemIconIndex(baseTransferField + 1, IconIndex(item, transferDisplay.TransferImages));

            UpdateView(item, viewItem);
            return viewItem;
        }

	    int baseTransferField;

        /// <summary>
        /// Each tick refreshes the totals and the rows of ACTIVE or PREPARING items; rows in other
        /// states change only through status events.
        /// </summary>
        void OnUpdateTimer(object sender, EventArgs e)
        {
            UpdateTotalCounters();
            var active = transferQueue.GetItemsWithStatus(TransferStatus.ACTIVE, TransferStatus.PREPARING);
            foreach (var item in active)
            {
                UpdateView(item);
            }
        }

        protected void UpdateView(ITransferItem item)
        {
            IconedListViewItem viewItem = GetViewItem(item);
            if (viewItem != null)
            {
                UpdateView(item, viewItem);
            }
        }

        /// <summary>
        /// Finds the row at the item's queue index. Returns null when the item is not queued or the
        /// list rejects the index.
        /// </summary>
        IconedListViewItem GetViewItem(ITransferItem item)
        {
            int idx = transferQueue.Items.IndexOf(item);
            if (idx != -1)
            {
                try
                {
                    return TransferList.GetItem(idx);
                }
                catch (ArgumentOutOfRangeException)
                {
                    // It seems that transferList.GetItem() performs additional transfer list validation, which is probably too strict.
                }
            }
            return null;
        }

        /// <summary>
        /// Sorts the selected rows into files and folders, skipping null queue entries. ACTIVE
        /// files go into itemsToRemove and ACTIVE folders into activeItems, and these lists feed
        /// the confirmation the subclass's dialog builds. Only a Yes answer removes anything, after
        /// the subclass's GetItemsToRemove filters the combined file and folder list. An empty
        /// selection returns before any dialog.
        /// </summary>
        void RemoveSelectedItems()
        {
            var selected = TransferList.SelectedItems;
            if (selected.Length == 0) return;

            List<ITransferItem> itemsToRemove = new List<ITransferItem>();
            List<ITransferItem> activeItems = new List<ITransferItem>();
            List<ITransferItem> fileTransferItems = new List<ITransferItem>();
            List<ITransferItem> folderTransferItems = new List<ITransferItem>();

            foreach (IconedListViewItem item in selected)
            {
                ITransferItem tsItem = transferQueue.Items[item.Index];
                if (tsItem != null)
                {
                    if (tsItem is IFolderTransferItem)
                    {
                        folderTransferItems.Add(tsItem);
                        if (tsItem.Status == TransferStatus.ACTIVE) activeItems.Add(tsItem);
                    }
                    else
                    {
                        fileTransferItems.Add(tsItem);
                        if (tsItem.Status == TransferStatus.ACTIVE) itemsToRemove.Add(tsItem);
                    }
                }
            }

            var parameters = new RemoveItemsContext(itemsToRemove, activeItems, fileTransferItems, folderTransferItems);
            IRemoveActiveItemsDialog dlg = RemoveActiveItemsDialog(dlgFactory, parameters);

            dlgDisplayed = true;
            DialogResult result = dlg.Show(this.tmForm.Window);
            if (result == DialogResult.Yes)
            {
                RemoveItemsFromQueue(GetItemsToRemove(CollectionUtils.Concat.List(fileTransferItems, folderTransferItems)));
            }
            dlgDisplayed = false;
        }

        protected abstract List<ITransferItem> GetItemsToRemove(List<ITransferItem> items);
        protected abstract void InitMenu(NORSALIO.Common.GUI.Actions.Actions actions);

        /// <summary>
        /// Suspends starting of following items while each item is aborted and removed, then
        /// re-enables starting and starts them once after the loop.
        /// </summary>
        protected void RemoveItemsFromQueue(List<ITransferItem> itemsToRemove)
        {
            transferQueue.DisableSubsequentItemsStart();
            foreach (ITransferItem transferItem in itemsToRemove)
            {
                RemoveItem(transferItem);
            }
            transferQueue.EnableSubsequentItemsStart();
            transferQueue.StartSubsequentItems();
        }

        /// <summary>
        /// Closes any open details form for a folder before aborting and removing it from the
        /// queue; the queue's ItemRemoved event then drops its row.
        /// </summary>
        protected void RemoveItem(ITransferItem item)
        {
            if (item is IFolderTransferItem)
            {
                detailsRegistry.CloseDetailsFor((IFolderTransferItem) item);
            }
            transferQueue.AbortAndRemove(item);
        }

        /// <summary>
        /// Refreshes the changed row, then resets the rate counter when no ACTIVE or default-status
        /// items remain.
        /// </summary>
        void ItemStatusChanged(int index, ITransferItem item, TransferStatus prevStatus)
        {
            UpdateView(item);
            ResetCounterIfNeeded(TransferStatus.ACTIVE, default(TransferStatus));
        }

        void SelectedIndexChanged(object sender, EventArgs e)
        {
            removeAction.Enabled = HasSelection;
        }

        bool HasSelection
        {
            get
            {
                return TransferList.SelectedCount > 0;
            }
        }

        /// <summary>
        /// Resets the rate counter when no queue item has any of the given statuses.
        /// </summary>
        void ResetCounterIfNeeded(params TransferStatus[] statuses)
        {
            var items = transferQueue.GetItemsWithStatus(statuses);
            if (items.Count == 0) rateCounter.Reset();
        }

        /// <summary>
        /// Removes the row at the index the queue reported, which keeps rows aligned with queue
        /// order. It then updates enablement and the rate counter and lets the subclass react.
        /// </summary>
        void ItemRemoved(int index, ITransferItem item)
        {
            // items removed from transferQueue.items are not removed from
            // listview automatically
            TransferList.RemoveItem(index);
            SetTmFormStatus();

            ResetCounterIfNeeded(TransferStatus.ACTIVE, default(TransferStatus));
            HandleItemRemoved(item);
        }

        /// <summary>
        /// Builds a status tooltip from the rule for the item's status. ABORTED_ON_ERROR fills
        /// placeholder {0} with the trimmed error text, or 'internal error' when there is none.
        /// INTERRUPTED_ON_DISCONNECT replaces '&lt;##&gt;' with the restart delay, and other
        /// statuses return the rule text as is. A status with no rule makes the dictionary lookup
        /// throw KeyNotFoundException.
        /// </summary>
        protected string StatusDescription(ITransferItem item)
        {
            StatusDisplayRule displayRule = statusDisplayRules[item.Status];
            if (item.Status == TransferStatus.ABORTED_ON_ERROR)
                return String.Format(displayRule.Tooltip, item.ErrorDescription == null ? "internal error" : item.ErrorDescription.Trim());
            else if (item.Status == TransferStatus.INTERRUPTED_ON_DISCONNECT)
            {
                return displayRule.Tooltip.Replace("<##>", restartOptions.RestartDelay.ToString());
            }
            return displayRule.Tooltip;
        }

        protected abstract ITransferPaths GetPathsForFolder(IFolderTransferItem folder);

        public bool DlgDisplayed
        {
            get
            {
                return dlgDisplayed;
            }
        }

        /// <summary>
        /// Lets the subclass clean up first, then detaches every handler Init attached and stops
        /// the timer. It also resets the rate counter and clears both the queue and the details
        /// registry.
        /// </summary>
        public virtual void Dispose()
		{
            DoDispose();
            tmForm.TabSwitch -= TmFormTabSwitch;

            rateCounter.Reset();
            updateTimer.Stop();
            updateTimer.Tick -= OnUpdateTimer;

            transferQueue.ItemAdded -= ItemAdded;
            transferQueue.ItemRemoved -= ItemRemoved;
            transferQueue.SubItemStatusChanged -= ItemStatusChanged;
            transferQueue.Clear();
            TransferList.SelectedIndexChanged -= SelectedIndexChanged;
            ((ListView)transferDisplay.TransferView).ItemActivate -= OnItemActivate;
            detailsRegistry.Clear();
        }

        
        protected abstract void AdditionalFillContextMenu(ContextMenu menu, ITransferItem transferItem); 

        protected abstract IRemoveActiveItemsDialog RemoveActiveItemsDialog(ITransferDialogsFactory dlgFactory, RemoveItemsContext context);
    }
}
