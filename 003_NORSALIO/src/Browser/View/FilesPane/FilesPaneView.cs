/*
 * Shows the current folder of a model in one WinForms ListView for a browser tab, and keeps the
 * list in step with the model's add, remove, update, clean and folder-change events. Those events
 * are ignored unless they concern the model's current folder; the rest go to an ItemsTracker, and
 * the resulting selection goes to the selection listener only while the list has focus. Selection
 * changes in the list start a one-shot timer, so the listener hears about them on its tick. The
 * constructor builds the column, item, drag-and-drop and sort trackers over the same ListView.
 * Init must run before AcceptShortcut or FillActionsPolicy, because it subscribes the handlers and
 * creates the action groups. Dispose removes the subscriptions, and FilesPaneWidthUtils measures
 * item text to size the single column used in List view.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NORSALIO.Browser.Controller;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.Utils;
using NORSALIO.Browser.View.Utils;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.Actions;
using NORSALIO.Common.GUI.IconExtractors;
using NORSALIO.Common.GUI.Sorting;
using NORSALIO.Common.Utils;

namespace NORSALIO.Browser.View.FilesPane {
    using View = System.Windows.Forms.View;

    /// <summary>
    /// As column width is property of ListView, it's one instance only,
    /// so view re-creating issue is related only to items and contents filter.
    /// 
    /// For Details view we assume column count and even column names never change,
    /// so two instances of ListView can be alive at the same time 
    /// and full recreation (except filter) can occur while switching contents.
    /// 
    /// FilesPaneView spawns for every BrowserTab instance,
    /// so that switching does not break only when switching app at browser tabs level.
    /// 
    /// No much benefit in destroying/recreate view instance,
    /// everything rather should be outside, goes from the tab.
    /// 
    /// </summary>
    public class FilesPaneView : IFilesPaneView, IBrowserView, IDisposable {
        private IModel model;
        private IBrowser browser;
        private IBrowserContextMenuProvider contextMenuProvider;
        private FilesPaneControls controls;
        private ISelectionListener selectionListener;
        private ColumnsTracker columnsTracker;
        private ItemsTracker itemsTracker;
        private DragNDropTracker dropTracker;
        /// <summary>
        /// The items are rebuilt on every popup and emptied on collapse, so the menu holds nothing
        /// between uses.
        /// </summary>
        private ContextMenu contextMenu = new ContextMenu();
        /// <summary>
        /// Kept as one instance so the same item is bound to the Select All action and placed into
        /// the menu template on every popup.
        /// </summary>
        private MenuItem selectAllMenuItem = new MenuItem("Select &All");
        private IContextMenuTemplate<BrowserContextMenuItemType> menuTemplate;
        /// <summary>
        /// Read only by CreateActions during Init, so changing it later does not add or remove the
        /// F2 action.
        /// </summary>
        private bool renameEnabled = false;
        /// <summary>
        /// Set while SelectAll changes many items, so that the per-item SelectedIndexChanged events
        /// do not each start the timer.
        /// </summary>
        private bool ignoreSelectionChanges = false;
        /// <summary>
        /// Its Tick runs NotifySelectionUpdated, and HandleSelectionChange starts it on each
        /// selection change in the list.
        /// </summary>
        private OneShotTimer timer = new OneShotTimer(100);
        /// <summary>
        /// Stays null until Init calls CreateActions.
        /// </summary>
        private FirstDataLoadedActions firstDataLoadedActions;
        private Actions dataLoadedActions;
        private SortTracker sortTracker;

        /// <summary>
        /// Only the trackers, the listener's AddToSelection hookup and the timer tick are wired
        /// here; list and model events wait for Init.
        /// </summary>
        public FilesPaneView(IModel model, IBrowser browser, IBrowserContextMenuProvider contextMenuProvider, FilesPaneControls controls,
                             ISelectionListener selectionListener,
                             IContextMenuTemplate<BrowserContextMenuItemType> menuTemplate, IDragNDropHandler dropHandler, IIconExtractorFactory iconFactory, Converter<VisibleColumns, ITwoWayComparer> comparerCreator) {
            this.model = model;
            this.browser = browser;
            this.contextMenuProvider = contextMenuProvider;
            this.controls = controls;
            this.selectionListener = selectionListener;
            this.menuTemplate = menuTemplate;
            columnsTracker = new ColumnsTracker(controls.List);
            // By default every entry is accepted and the post-processor does nothing; the
            // ContentsFilter and ItemPostProcessor properties replace these.
            itemsTracker = new ItemsTracker(controls.List,
                Accept.Any<IModelEntry>(), ApplyTo<IControlItem>.Nothing, iconFactory);
            // A delegate is passed instead of a folder, so the drop tracker reads the model's
            // current folder when a drop happens rather than once at construction.
            dropTracker = new DragNDropTracker(controls.List, dropHandler, new Generator<IFolder>(GetCurrentFolder));
            selectionListener.AddToSelection += itemsTracker.AddToSelection;
            timer.Tick += NotifySelectionUpdated;
            sortTracker = new SortTracker(controls.List, columnsTracker, comparerCreator);
        }

        /// <summary>
        /// unlike model data, contents filter is different for each tab, that's why are here
        /// </summary>
        public Predicate<IModelEntry> ContentsFilter {
            get {
                return itemsTracker.ContentsFilter;
            }
            // A new filter clears the list, reloads the current folder's children through it, and
            // pushes the new selection to the listener even when the list is not focused.
            set {
                itemsTracker.ContentsFilter = value;
                itemsTracker.Clear();
                itemsTracker.Update(model.GetChildren(model.CurrentFolder));
                selectionListener.Selection = GetSelection();
            }
        }

        public Action<IControlItem> ItemPostProcessor {
            get {
                return itemsTracker.ItemPostProcessor;
            }
            set {
                itemsTracker.ItemPostProcessor = value;
            }
        }

        /// <summary>
        /// Must be set before Init for the F2 rename action to be created.
        /// </summary>
        public bool RenameEnabled {
            get {
                return renameEnabled;
            }
            set {
                renameEnabled = value;
            }
        }

        /// <summary>
        /// Entries are read from the EntryDescription stored in each item's Tag; the setter selects
        /// exactly the items whose entry is in the given list and deselects all others.
        /// </summary>
        public List<IModelEntry> Selection {
            get {
                List<IModelEntry> items = new List<IModelEntry>();
                foreach (ListViewItem lvi in controls.List.SelectedItems) {
                    items.Add(((EntryDescription)lvi.Tag).Entry);
                }
                return items;
            }
            set {
                foreach (ListViewItem lvi in controls.List.Items) {
                    lvi.Selected = value.Contains(((EntryDescription)lvi.Tag).Entry);
                }
            }
        }

        /// <summary>
        /// Subscribes list and model handlers, then creates the actions. Columns are only built if
        /// the list already starts in Details view, and sorting is reset last so the pane starts
        /// unsorted for the current view.
        /// </summary>
        public void Init(IBrowserControlsRegistry controlsRegistry) {
            controls.List.ContextMenu = contextMenu;
            contextMenu.Popup += OnPopupContextMenu;
            contextMenu.Collapse += OnCollapseContextMenu;
            controls.List.SelectedIndexChanged += OnSelectionChanged;
            controls.List.GotFocus += OnGotFocus;
            controls.List.LostFocus += OnLostFocus;
            controls.List.KeyDown += OnKeyDown;
            controls.List.ItemActivate += OnItemActivate;
            controls.List.BeforeLabelEdit += OnBeforeLabelEdit;
            controls.List.AfterLabelEdit += OnAfterLabelEdit;
            model.CurrentFolderChanged += OnChangeCurrentFolder;
            model.AfterDataAdded += OnDataAdd;
            model.BeforeDataRemove += OnRemoveData;
            model.AfterDataUpdate += OnUpdateData;
            model.BeforeFolderClean += OnFolderClean;
            CreateActions();

            if (controls.List.View == View.Details) {
                columnsTracker.CreateColumns();
            }
            FilesPaneHelper.CheckControlsForView(controls, controls.List.View);
            sortTracker.ResetSorting();
        }

        /// <summary>
        /// Set by Alt+Enter and read by the next ItemActivate, which then skips navigation or
        /// activation and clears the flag.
        /// </summary>
        private bool altEnterPressed = false;

        private void OnKeyDown(object sender, KeyEventArgs e) {
            // Key value 13 is the Enter key; WinForms raises ItemActivate on Enter, so this marks
            // that activation as one to skip.
            if (e.Alt && e.KeyValue == 13) altEnterPressed = true;
        }

        public void Disable() {
            // The selection is emptied as well, so the listener no longer reports items from a
            // disabled pane; FirstDataLoadedActions re-enables the list.
            controls.List.Enabled = false;
            selectionListener.Selection = NORSALIO.Browser.Selection.Empty;
        }

        public void Focus() {
            controls.List.Focus();
        }

        public void Rename(IModelEntry entry) {
            itemsTracker.Rename(entry);
        }

        private void OnBeforeLabelEdit(object sender, LabelEditEventArgs e) {
            // Without a BeforeRename subscriber every in-place edit is cancelled, so renaming
            // needs a handler attached.
            if (BeforeRename != null) {
                RenameEventArgs args = CreateRenameEventArgs(e);
                BeforeRename(args);
                e.CancelEdit = args.Cancel;
                ListView ctl = ((ListView)sender);
                // The handler's MaxNameLength is applied to the item being edited before the edit
                // box is used.
                Constrain.ItemLength(ctl.Items[e.Item], args.MaxNameLength);
            }
            else {
                e.CancelEdit = true;
            }
        }

        private void OnAfterLabelEdit(object sender, LabelEditEventArgs e) {
            // The subscriber decides whether the new label is kept; without one the edit is always
            // cancelled.
            if (AfterRename != null) {
                RenameEventArgs args = CreateRenameEventArgs(e);
                AfterRename(args);
                e.CancelEdit = args.Cancel;
            }
            else {
                e.CancelEdit = true;
            }
        }

        private RenameEventArgs CreateRenameEventArgs(LabelEditEventArgs e) {
            // Pairs the edited item's entry with the current folder and the label from the event.
            IModelEntry entry = ((EntryDescription)controls.List.Items[e.Item].Tag).Entry;
            return new RenameEventArgs(model.CurrentFolder, entry, e.Label);
        }

        public void AcceptShortcut(KeyEventArgs args) {
            // Relies on Init having created the action group.
            firstDataLoadedActions.AcceptShortcut(args);
        }

        public void FillActionsPolicy(BrowserActionsPolicy policy) {
            // Two groups are registered: view, selection and rename actions in one, sorting
            // actions in the other.
            policy.RegFirstDataLoadedActions(firstDataLoadedActions);
            policy.RegDataLoadedActions(dataLoadedActions);
        }

        public event Action<RenameEventArgs> BeforeRename;
        public event Action<RenameEventArgs> AfterRename;
        public event Action<IList<IModelEntry>> ItemsActivated;

        private void FireItemsActivated(ListView.SelectedListViewItemCollection items) {
            List<IModelEntry> entries = new List<IModelEntry>();
            foreach (ListViewItem item in items) {
                entries.Add(((EntryDescription)item.Tag).Entry);
            }
            // Sends the entries of all given items in their collection order.
            Fire.Event(ItemsActivated, entries);
        }

        private void OnChangeCurrentFolder(IFolder folder) {
            // The old folder's items are dropped, the now-empty selection is reported if the list
            // has focus, and sorting is reset for the new folder.
            itemsTracker.Clear();
            NotifySelectionUpdated();
            sortTracker.ResetSorting();
        }

        private void NotifySelectionUpdated() {
            // Only the focused pane reports, so an unfocused tab or pane does not overwrite the
            // listener's selection or focused area.
            if (controls.List.Focused) {
                selectionListener.FocusedArea = FocusedArea.FILES_PANE;
                selectionListener.Selection = GetSelection();
            }
        }

        private void OnUpdateData(FolderChangeEventArgs args) {
            // Each view receives model events for every folder; only those for its current folder
            // are applied.
            if (GetCurrentFolder().Equals(args.Folder)) {
                itemsTracker.Update(args.Children);
            }
        }

        private void OnFolderClean(IFolder folder) {
            // Same reset as a folder change, but only when the cleaned folder is the one on
            // display.
            if (GetCurrentFolder().Equals(folder)) {
                itemsTracker.Clear();
                NotifySelectionUpdated();
                sortTracker.ResetSorting();
            }
        }

        private void OnDataAdd(FolderChangeEventArgs args) {
            if (GetCurrentFolder().Equals(args.Folder)) {
                // New children are merged through the ItemsTracker, then the selection is
                // re-reported because the list may have changed under it.
                itemsTracker.Update(args.Children);
                NotifySelectionUpdated();
            }
        }

        private void OnRemoveData(FolderChangeEventArgs args) {
            if (GetCurrentFolder().Equals(args.Folder)) {
                // Removed children leave the list before the selection is re-reported, so the
                // listener does not keep stale entries.
                itemsTracker.Remove(args.Children);
                NotifySelectionUpdated();
            }
        }

        private void CreateActions() {
            // Each action is bound to its toolbar or menu controls; Select All also gets Ctrl+A
            // and the shared context menu item.
            firstDataLoadedActions = new FirstDataLoadedActions(controls);
            SimpleAction switchViewAction = firstDataLoadedActions.AddSimpleAction(SwitchViewMode);
            ViewHelper.AssignControls(switchViewAction, controls.SwitchView);
            SimpleAction viewIconsAction = firstDataLoadedActions.AddSimpleAction(ViewIcons);
            ViewHelper.AssignControls(viewIconsAction, controls.ViewIcons);
            SimpleAction viewDetailsAction = firstDataLoadedActions.AddSimpleAction(ViewDetails);
            ViewHelper.AssignControls(viewDetailsAction, controls.ViewDetails);
            SimpleAction viewListAction = firstDataLoadedActions.AddSimpleAction(ViewList);
            ViewHelper.AssignControls(viewListAction, controls.ViewList);
            SimpleAction selectAllAction = firstDataLoadedActions.AddSimpleAction(SelectAll);
            selectAllAction.AddShortcut(new KeyStroke("Ctrl + A"));
            selectAllAction.AddControl(new MenuActionControl(selectAllMenuItem));
            ViewHelper.AssignControls(selectAllAction, controls.SelectAll);
            SimpleAction invertAction = firstDataLoadedActions.AddSimpleAction(InvertSelection);
            ViewHelper.AssignControls(invertAction, controls.InvertSelection);
            // The flag is read once here, so F2 exists only if RenameEnabled was true when Init
            // ran.
            if (renameEnabled) {
                SimpleAction renameAction = firstDataLoadedActions.AddSimpleAction(RenameSelectedItem);
                renameAction.AddShortcut(new KeyStroke("F2"));
            }

            dataLoadedActions = new Actions();
            // Sorting actions go to a separate group from the view and selection actions.
            sortTracker.AddSortingActions(dataLoadedActions, controls);
        }

        private void RenameSelectedItem() {
            // Acts only when the list has focus and exactly one item is selected; the edit then
            // passes through OnBeforeLabelEdit and OnAfterLabelEdit.
            if (!controls.List.Focused) return;
            if (controls.List.SelectedItems.Count == 1) {
                IModelEntry entry = ((EntryDescription)controls.List.SelectedItems[0].Tag).Entry;
                if (entry != null)
                    itemsTracker.Rename(entry);
            }
        }

        private void SelectAll() {
            // The finally block clears the flag and triggers one selection notification even if
            // selecting an item throws.
            try {
                ignoreSelectionChanges = true;
                foreach (ListViewItem item in controls.List.Items) {
                    item.Selected = true;
                }
            }
            finally {
                ignoreSelectionChanges = false;
                HandleSelectionChange();
            }
        }

        private void InvertSelection() {
            // No suppression here: each toggled item raises SelectedIndexChanged and starts the
            // timer again.
            foreach (ListViewItem item in controls.List.Items) {
                item.Selected = !item.Selected;
            }
        }

        private IFolder GetCurrentFolder() {
            return model.CurrentFolder;
        }

        private void OnItemActivate(object sender, EventArgs e) {
            // With nothing selected, nothing happens. Example: one folder selected navigates into
            // it; one file, or a folder plus a file, raises ItemsActivated with every selected
            // entry.
            if (!altEnterPressed) {
                var selItems = controls.List.SelectedItems;
                if (selItems.Count > 0) {
                    ListViewItem firstItem = selItems[0];
                    IModelEntry firstEntry = ((EntryDescription)firstItem.Tag).Entry;
                    IFolder firstFolder = null;
                    // The first delegate handles entries that are not folders and does nothing;
                    // the second records a folder.
                    firstEntry.Accept(new ModelEntryVisitor(
                        delegate { },
                        delegate(IFolder folder) { firstFolder = folder; }
                        ));
                    if (selItems.Count == 1 && firstFolder != null) {
                        this.browser.Navigate(firstFolder);
                    }
                    else {
                        FireItemsActivated(selItems);
                    }
                }
            }
            // Cleared on every activation, so one Alt+Enter suppresses only the activation that
            // follows it.
            altEnterPressed = false;
        }

        private void OnLostFocus(object sender, EventArgs e) {
            // Only the focused area is changed; the last reported selection is left as it was.
            selectionListener.FocusedArea = FocusedArea.OTHER;
        }

        private void OnGotFocus(object sender, EventArgs e) {
            // Regaining focus re-reports the area and selection right away, without waiting for
            // the timer.
            NotifySelectionUpdated();
        }

        private void OnSelectionChanged(object sender, EventArgs e) {
            HandleSelectionChange();
        }

        private void HandleSelectionChange() {
            // Returns early while SelectAll is running; SelectAll calls this again once the flag
            // is cleared.
            if (ignoreSelectionChanges)
                return;
            timer.Start();
            // using a real timer to generate events may not be good either:
            // many status updates can be issued during several one-by-one selection manipulations
            // and it seems slightly annoying
        }

        private Selection GetSelection() {
            var selected = new List<IModelEntry>();
            foreach (ListViewItem item in controls.List.SelectedItems) {
                selected.Add(((EntryDescription)item.Tag).Entry);
            }
            // The selection carries the current folder together with the selected entries, in the
            // list's selected order.
            return new Selection(model.CurrentFolder, selected);
        }

        private void OnPopupContextMenu(object sender, EventArgs e) {
            // The menu is rebuilt on every popup: template reset, shared Select All item set,
            // provider items added for the selection and focused entry, then sorting items, then
            // all template items added to the menu.
            contextMenu.MenuItems.Clear();
            menuTemplate.Reset();
            menuTemplate.SetItem(BrowserContextMenuItemType.SELECT_ALL, selectAllMenuItem);
            Selection selection = GetSelection();
            contextMenuProvider.FillContextMenu(FocusedArea.FILES_PANE, GetFocusedEntry(selection),
                                                      selection, menuTemplate);
            sortTracker.FillContextMenu(menuTemplate);
            contextMenu.MenuItems.AddRange(menuTemplate.Items);
        }

        private void OnCollapseContextMenu(object sender, EventArgs e) {
            contextMenu.MenuItems.Clear();
        }

        private IModelEntry GetFocusedEntry(Selection selection) {
            // Returns the focused item's entry only when it is also selected; an empty selection,
            // no focused item, or a focus rectangle on an unselected item gives null.
            if (selection.IsEmpty) {
                return null;
            }
            else {
                ListViewItem item = controls.List.FocusedItem;
                if (item != null) {
                    IModelEntry entry = ((EntryDescription)item.Tag).Entry;
                    if (selection.SelectedItems.Contains(entry)) {
                        return entry;
                    }
                }
                return null;
            }
        }

        // event handlers
        private void SwitchViewMode() {
            // Cycles Details to LargeIcon, List to Details, and LargeIcon to List; any other view
            // mode is left unchanged.
            if (controls.List.View == View.Details) {
                ViewIcons();
            }
            else if (controls.List.View == View.List) {
                ViewDetails();
            }
            else if (controls.List.View == View.LargeIcon) {
                ViewList();
            }
        }

        private void ViewIcons() {
            try {
                controls.List.BeginUpdate();
                // Column sizes are saved before leaving Details so ViewDetails can recreate the
                // columns with them.
                columnsTracker.SaveColumnSizes();
                controls.List.View = View.LargeIcon;
                itemsTracker.UpdateIcons();
                FilesPaneHelper.CheckControlsForView(controls, View.LargeIcon);
            }
            finally {
                // EndUpdate is in finally so drawing resumes even if the switch throws.
                controls.List.EndUpdate();
            }
        }

        private void ViewDetails() {
            try {
                controls.List.BeginUpdate();
                // The view is set first and the columns recreated after it.
                controls.List.View = View.Details;
                columnsTracker.CreateColumns();
                itemsTracker.UpdateIcons();
                FilesPaneHelper.CheckControlsForView(controls, View.Details);
            }
            finally {
                controls.List.EndUpdate();
            }
        }

        private void ViewList() {
            try {
                controls.List.BeginUpdate();
                // Same save as in ViewIcons, since the List view replaces the Details columns.
                columnsTracker.SaveColumnSizes();
                controls.List.View = View.List;
                itemsTracker.UpdateIcons();
                FilesPaneHelper.CheckControlsForView(controls, View.List);
            }
            finally {
                controls.List.EndUpdate();
            }
        }

        // part of IDisposable implementation
        public void Dispose() {
            // Undoes the subscriptions made in the constructor and Init, then disposes the
            // trackers and the timer.
            contextMenu.Popup -= OnPopupContextMenu;
            contextMenu.Collapse -= OnCollapseContextMenu;
            selectionListener.AddToSelection -= itemsTracker.AddToSelection;
            controls.List.SelectedIndexChanged -= OnSelectionChanged;
            controls.List.GotFocus -= OnGotFocus;
            controls.List.LostFocus -= OnLostFocus;
            controls.List.ItemActivate -= OnItemActivate;
            controls.List.BeforeLabelEdit -= OnBeforeLabelEdit;
            controls.List.AfterLabelEdit -= OnAfterLabelEdit;
            model.CurrentFolderChanged -= OnChangeCurrentFolder;
            model.AfterDataAdded -= OnDataAdd;
            model.BeforeDataRemove -= OnRemoveData;
            model.AfterDataUpdate -= OnUpdateData;
            model.BeforeFolderClean -= OnFolderClean;
            columnsTracker.Dispose();
            itemsTracker.Dispose();
            dropTracker.Dispose();
            timer.Dispose();
        }

        /// <summary>
        /// An action group that also re-enables the list, disabled by Disable, when its actions are
        /// enabled; disabling the actions leaves the list as it is.
        /// </summary>
        private class FirstDataLoadedActions : Actions {
            private FilesPaneControls controls;

            public FirstDataLoadedActions(FilesPaneControls controls) {
                this.controls = controls;
            }

            public override void EnableActions(bool enable) {
                base.EnableActions(enable);
                // The list is only switched on when enabling and currently disabled; a false value
                // never disables it.
                if (enable && !controls.List.Enabled) {
                    controls.List.Enabled = enable;
                }
            }
        }
    }

    /// <summary>
    /// Static helpers that size the List-view column from the text widths of the items.
    /// </summary>
    public class FilesPaneWidthUtils {
        /// <summary>
        /// Recalculates max item width
        /// 
        /// Particularly useful for LargeIcon view.
        /// ListView TileSize property allows to fix width statically,
        /// but this way seems more flexible,
        /// because too long names are anyway truncated by the text. 
        /// </summary>
        /// <param name="lv"></param>
        /// <param name="items"></param>
        /// <param name="maxWidth"></param>
        /// <returns></returns>
        public static float RecalcMaxItemWidth(ListView lv, List<ListViewItem> items, float maxWidth) {
            // Width is measured with the list's own font plus 16 for each item, and the largest of
            // these and the incoming maxWidth wins. Example: maxWidth 80 and a text measuring 100
            // give 116.
            using (var g = Graphics.FromHwnd(lv.Handle)) {
                foreach (var lvi in items) {
                    maxWidth = Math.Max(maxWidth, g.MeasureString(lvi.Text, lv.Font).Width + 16);
                }
            }
            // The result is applied at once, and also returned so callers can pass it back as the
            // starting maximum next time.
            SetWidthInListMode(lv, maxWidth);
            return maxWidth;
        }

        /// <summary>
        /// Outside List view this does nothing. In List view it adds one empty zero-width column if
        /// none exists, then sets that column to the width rounded up, for example 115.2 to 116.
        /// </summary>
        public static void SetWidthInListMode(ListView lv, float maxWidth) {
            // slightly non-symmetric: always fix, but recalculate sometimes
            if (lv.View == View.List) {
                if (lv.Columns.Count == 0) {
                    lv.Columns.Add("", 0);
                }
                lv.Columns[0].Width = (int)Math.Ceiling(maxWidth);
            }
        }
    }
}
