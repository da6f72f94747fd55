/*
 * Keeps a WinForms tree in step with the model's folder hierarchy and turns user actions on that
 * tree into browser calls. Model events (data added, removed or updated, folder cleaned, current
 * folder changed) go to an ItemsTracker, which creates, updates and selects the tree nodes. Tree
 * events (select, expand, collapse, label edit, right click, focus, Return key) update the
 * selection listener and the shared expandedFolders list. They also lead to browser.Navigate after
 * a 400 one-shot timer delay, or to browser.LoadSubfolders. Construct the view, set RenameEnabled,
 * then call Init; Dispose detaches the handlers and disposes the helpers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.Actions;
using NORSALIO.Common.GUI.IconExtractors;
using NORSALIO.Common.Utils;
using NORSALIO.Browser.Model;
using TreeNode = System.Windows.Forms.TreeNode;
using NORSALIO.Browser.Controller;
using NORSALIO.Browser.Model.Utils;
using NORSALIO.Browser.View.Utils;
using System.Collections.ObjectModel;

namespace NORSALIO.Browser.View.FoldersPane {
    /// <summary>
    /// Folder tree pane; expandedFolders is its main shared state and is reported through
    /// ExpandedFoldersChanged whenever expand, collapse or the ExpandedFolders setter changes it.
    /// </summary>
    public class FoldersPaneView : IFoldersPaneView, IBrowserView, IDisposable, IActionsContainer, IShortcutListener {
        private IModel model;
        private IBrowser browser;
        private IBrowserContextMenuProvider contextMenuProvider;
        private FoldersPaneControls controls;
        private ISelectionListener selectionListener;
        /// <summary>
        /// OnSelectionChanged stops and restarts this timer, so of several quick selections only
        /// the last one leads to ChangeFolder.
        /// </summary>
        private OneShotTimer changeFolderTimer;
        private ContextMenu contextMenu;
        private ItemsTracker itemsTracker;
        private DragNDropTracker dropTracker;
        /// <summary>
        /// Last node let through by BeforeSelect; read by ChangeFolder, by OnGotFocus and by the
        /// context menu when it was not opened with the right button.
        /// </summary>
        private TreeNode selectedNode;
        private bool renameEnabled = false;
        /// <summary>
        /// Folders whose nodes are expanded, kept in expansion order without duplicates by
        /// AddExpandedFolder and RemoveExpandedFolder.
        /// </summary>
        private List<IFolder> expandedFolders = new List<IFolder>();
        /// <summary>
        /// Node the context menu and the Expand/Collapse item act on; may be null when the right
        /// click hit empty space.
        /// </summary>
        private TreeNode focusedNode;
        private IContextMenuTemplate<BrowserContextMenuItemType> menuTemplate;
        private MenuItem toggleMenuItem;
        private Actions actions;
        /// <summary>
        /// Set by a right-button MouseDown and reset by each popup, so a popup opened any other way
        /// falls back to selectedNode.
        /// </summary>
        private bool rightButtonClicked = false;
        private bool allowRootCollapse;
        private KeyPressListener keyPressListener;
        /// <summary>
        /// True only inside UpdateView, so that expanding nodes during a rebuild does not ask the
        /// browser to load subfolders.
        /// </summary>
        private bool viewUpdating = false;

        public FoldersPaneView(IModel model, IBrowser browser, IBrowserContextMenuProvider contextMenuProvider,
            FoldersPaneControls controls, ISelectionListener selectionListener, 
            IContextMenuTemplate<BrowserContextMenuItemType> menuTemplate, IDragNDropHandler dropHandler, 
            IIconExtractorFactory iconFactory)
        {
            this.model = model;
            this.browser = browser;
            this.contextMenuProvider = contextMenuProvider;
            this.controls = controls;
            this.selectionListener = selectionListener;
            this.menuTemplate = menuTemplate;
            changeFolderTimer = new OneShotTimer(400);
            changeFolderTimer.Tick += ChangeFolder;
            // The tracker owns every folder node of controls.Tree; FoldersFilter and
            // NodePostProcessor below only forward to it.
            itemsTracker = new ItemsTracker(controls.Tree, ApplyTo<IControlItem>.Nothing, iconFactory,
                Accept.Any<IFolder>());
            dropTracker = new DragNDropTracker(controls.Tree, dropHandler);
            // Goes through the property so the tracker and the tree's ShowRootLines start in the
            // same state as allowRootCollapse.
            AllowRootFolderCollapse = false;
        }
        
        public Predicate<IFolder> FoldersFilter {
            get { return itemsTracker.FoldersFilter; }
            set { itemsTracker.FoldersFilter = value; }
        }

        public Action<IControlItem> NodePostProcessor {
            get { return itemsTracker.NodePostProcessor; }
            set { itemsTracker.NodePostProcessor = value; }
        }

        public event Action<RenameEventArgs> BeforeRename;
        public event Action<RenameEventArgs> AfterRename;

        public bool RenameEnabled {
            get { return renameEnabled; }
            set { renameEnabled = value; }
        }

        /// <summary>
        /// The setter copies the given list, so later changes by the caller are not seen here; it
        /// fires the change event but does not expand any node, which RestoreExpandedFolders does.
        /// </summary>
        public IList<IFolder> ExpandedFolders {
            get { return expandedFolders; }
            set {
                expandedFolders = new List<IFolder>(value);
                FireExpandedFoldersChanged(expandedFolders);
            }
        }

        /// <summary>
        /// CreateActions reads renameEnabled here, so the F2 rename shortcut is registered only if
        /// RenameEnabled was set to true before Init.
        /// </summary>
        public void Init(IBrowserControlsRegistry controlsRegistry) {
            CreateActions();
            model.CurrentFolderChanged += OnChangeCurrentFolder;
            model.AfterDataAdded += OnDataAdd;
            model.BeforeDataRemove += OnRemoveData;
            model.AfterDataUpdate += OnUpdateData;
            model.BeforeFolderClean += itemsTracker.CleanFolder;
            // BeforeSelect is used because OnSelectionChanged must be able to cancel selection of
            // nodes without a Tag.
            controls.Tree.BeforeSelect += OnSelectionChanged;
            controls.Tree.GotFocus += OnGotFocus;
            controls.Tree.LostFocus += OnLostFocus;
            controls.Tree.BeforeLabelEdit += OnBeforeLabelEdit;
            controls.Tree.AfterLabelEdit += OnAfterLabelEdit;
            controls.Tree.MouseDown += OnMouseDown;
            controls.Tree.BeforeCollapse += OnCollapse;
            controls.Tree.BeforeExpand += OnExpand;
            keyPressListener = new KeyPressListener(controls.Tree);
            keyPressListener.KeyPressed += KeyPressedOnTree;
            // Placeholder text; LocalFillContextMenu sets the real text and enabled state on every
            // popup.
            toggleMenuItem = new MenuItem("Expand|Collapse");
            toggleMenuItem.Click += ToogleFocusedNode;
            contextMenu = new ContextMenu();
            controls.Tree.ContextMenu = contextMenu;
            contextMenu.Popup += OnPopupContextMenu;
            contextMenu.Collapse += OnCollapseContextMenu;
        }

        /// <summary>
        /// Clearing the selection as well keeps the listener from acting on a node of the disabled
        /// tree.
        /// </summary>
        public void Disable() {
            controls.Tree.Enabled = false;
            selectionListener.Selection = Selection.Empty;
        }

        private void KeyPressedOnTree(KeyEventArgs e) {
            // Return activates only a selected node that carries a model entry.
            if (e.KeyCode == Keys.Return && controls.Tree.SelectedNode != null && controls.Tree.SelectedNode.Tag != null) {
                FireItemsActivated((IModelEntry)controls.Tree.SelectedNode.Tag);
            }
        }

        /// <summary>
        /// Editing is cancelled unless a BeforeRename handler exists and the node has a Tag; a
        /// handler may cancel and sets the maximum name length applied to the node.
        /// </summary>
        private void OnBeforeLabelEdit(object sender, NodeLabelEditEventArgs e) {
            if (BeforeRename != null && e.Node.Tag != null ) {
                RenameEventArgs renameArgs = CreateRenameEventArgs(e);
                BeforeRename(renameArgs);    
                e.CancelEdit = renameArgs.Cancel;
                Constrain.ItemLength(e.Node, renameArgs.MaxNameLength);
            } else {
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// Setting CancelEdit keeps the old label, which happens when there is no handler, no Tag,
        /// or the handler cancels.
        /// </summary>
        private void OnAfterLabelEdit(object sender, NodeLabelEditEventArgs e) {
            if (AfterRename != null && e.Node.Tag != null) {
                RenameEventArgs renameArgs = CreateRenameEventArgs(e);
                AfterRename(renameArgs);
                e.CancelEdit = renameArgs.Cancel;
            } else {
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// Top-level nodes have no parent, so their RenameEventArgs carry a null folder.
        /// </summary>
        private static RenameEventArgs CreateRenameEventArgs(NodeLabelEditEventArgs e) {
            IModelEntry entry = (IModelEntry)e.Node.Tag;
            TreeNode parent = e.Node.Parent;
            IFolder folder = parent != null ? (IFolder)parent.Tag : null;            
            return new RenameEventArgs(folder, entry, e.Label);
        }

        /// <summary>
        /// Files are ignored; only a folder is passed to the tracker for renaming.
        /// </summary>
        public void Rename(IModelEntry entry)
        {
            entry.Accept(new ModelEntryVisitor(delegate(IFile e) { }, delegate(IFolder folder) {
                itemsTracker.Rename(folder);
            }));
        }

        /// <summary>
        /// Folders returned by the tracker's Expand are merged into expandedFolders without firing
        /// ExpandedFoldersChanged.
        /// </summary>
        public void Expand(IFolder folder) {
            Merge.In(expandedFolders, itemsTracker.Expand(New.List<IFolder>(folder)));
        }

        public void MarkError(IModelEntry entry) {
            if (entry!=null)
                entry.Accept(
                    new ModelEntryVisitor(delegate(IFile e) { }, delegate(IFolder folder)
                    {
                        itemsTracker.MarkWithError(folder);
                    }));
        }

        public void RestoreExpandedFolders() {
            itemsTracker.Expand(expandedFolders);
        }

        /// <summary>
        /// Rebuilds the whole tree from the model: clears it, adds all loaded folders, expands the
        /// path to the current folder and selects it; the finally block ends the batch update and
        /// clears viewUpdating even if a step throws.
        /// </summary>
        public void UpdateView() {
            try {
                viewUpdating = true;
                controls.Tree.BeginUpdate();
                itemsTracker.Clear();
                List<IFolder> path = NORSALIO.Common.Utils.Path.In(model).To<IFolder>(model.CurrentFolder);
                if (path.Count > 0) path.RemoveAt(path.Count - 1); //no sense to expand currentFolder
                AddSubFoldersTree(model.Root);
                // expandedFolders is replaced by what the tracker expanded, and no change event is
                // fired here.
                expandedFolders = itemsTracker.Expand(path);
                itemsTracker.SelectFolder(model.CurrentFolder);
            } finally {
                controls.Tree.EndUpdate();
                viewUpdating = false;
            }
        }

        /// <summary>
        /// Depth-first walk through the model: each folder's children are added through OnDataAdd,
        /// then only folder children are visited; a null child collection ends that branch.
        /// </summary>
        private void AddSubFoldersTree(IFolder root) {
            ReadOnlyCollection<IModelEntry> children = model.GetChildren(root);
            if (children != null) {
                OnDataAdd(new FolderChangeEventArgs(root, children));
                foreach (IModelEntry subEntry in children) {
                    subEntry.Accept(new ModelEntryVisitor(delegate(IFile e) { }, delegate(IFolder folder) {
                        AddSubFoldersTree(folder);
                    }));
                }
            }
        }

        public void AcceptShortcut(KeyEventArgs args) {
            actions.AcceptShortcut(args);
        }

        public void EnableActions(bool enable) {
            actions.EnableActions(enable);
            if (enable && !controls.Tree.Enabled) {
                controls.Tree.Enabled = true;
            }
        }

        public void FillActionsPolicy(BrowserActionsPolicy policy) {
            policy.RegFirstDataLoadedActions(this); 
        }

        private void CreateActions() {
            actions = new Actions();
            if (renameEnabled) {
                SimpleAction action = actions.AddSimpleAction(new NoArgsAction(RenameSelectedFolder));
                action.AddShortcut(new KeyStroke("F2"));
            }
        }

        private void RenameSelectedFolder() {
            if (!controls.Tree.Focused || controls.Tree.SelectedNode == null) return;
            IFolder folder = controls.Tree.SelectedNode.Tag as IFolder;
            if (folder != null) itemsTracker.Rename(folder);
        }

        private void OnDataAdd(FolderChangeEventArgs args) {
            // Children of the model root become root nodes; children of any other folder become
            // subnodes of that folder's node.
            if (args.Folder.Equals(model.Root)) DispatchChildren(args, itemsTracker.AddRootFolders);
            else DispatchChildren(args, itemsTracker.AddSubfolders);
        }

        private void OnUpdateData(FolderChangeEventArgs args) {
            DispatchChildren(args, itemsTracker.UpdateFolder);
        }

        /// <summary>
        /// Keeps only folder children, passes them to the tracker, then lets it recheck whether the
        /// folder is empty; files never reach the tree.
        /// </summary>
        private void DispatchChildren(FolderChangeEventArgs args, BinaryAction<IFolder, List<IFolder>> dispatcher) {
            List<IFolder> subFolders = new List<IFolder>();
            foreach (IModelEntry child in args.Children) {
                child.Accept(Do.WithFolder(delegate(IFolder folder) {subFolders.Add(folder);}));
            }
            dispatcher(args.Folder, subFolders);
            itemsTracker.CheckFolderEmptiness(args.Folder);
            if (expandedFolders.Contains(args.Folder) && subFolders.Count > 0) { //parent is expanded and new folders appeared 
                itemsTracker.Expand(New.List<IFolder>(args.Folder)); //re-expand parent :(   
            }
        }

        /// <summary>
        /// Handles BeforeDataRemove, so folder nodes are removed while the model still holds the
        /// entries; file children are ignored.
        /// </summary>
        private void OnRemoveData(FolderChangeEventArgs args) {
            ModelEntryVisitor visitor = Do.WithFolder(itemsTracker.RemoveFolder);
            foreach (IModelEntry child in args.Children) {
                child.Accept(visitor);
            }
        }

        private void OnChangeCurrentFolder(IFolder folder) {
            itemsTracker.SelectFolder(folder);
        }

        /// <summary>
        /// Only the right button records a node; GetNodeAt returns null when the click is outside
        /// every node.
        /// </summary>
        private void OnMouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                focusedNode = controls.Tree.GetNodeAt(e.X, e.Y);
                rightButtonClicked = true;
            }
        }

        private void ToogleFocusedNode(object sender, EventArgs e) {
            if (focusedNode != null) {
                focusedNode.Toggle();
            }
        }

        /// <summary>
        /// Items are rebuilt on each popup: the local Expand/Collapse item first, then the
        /// provider's items, all taken from the template; with no focused node the menu stays
        /// empty.
        /// </summary>
        private void OnPopupContextMenu(object sender, EventArgs e) {
            contextMenu.MenuItems.Clear();            
            if (!rightButtonClicked) {
                focusedNode = selectedNode;
            }
            if (focusedNode != null) {
                menuTemplate.Reset();
                LocalFillContextMenu(menuTemplate, focusedNode);
                contextMenuProvider.FillContextMenu(FocusedArea.FOLDERS_PANE, (IModelEntry) focusedNode.Tag,
                                                    GetSelection(focusedNode), menuTemplate);
                contextMenu.MenuItems.AddRange(menuTemplate.Items);
            }
            rightButtonClicked = false;
        }

         private void OnCollapseContextMenu(object sender, EventArgs e) {
             contextMenu.MenuItems.Clear();             
        }

        private void LocalFillContextMenu(IContextMenuTemplate<BrowserContextMenuItemType> template, TreeNode node) {
            // Enabled only for a node with children, and for a root node only if root lines are
            // shown; e.g. a root with two children while ShowRootLines is false gives a disabled
            // item.
            toggleMenuItem.Enabled = ( !ItemsTracker.IsRoot(node) || controls.Tree.ShowRootLines ) && node.Nodes.Count > 0;    
            // The ampersands mark the keyboard mnemonic letters of the menu text.
            toggleMenuItem.Text = node.IsExpanded ? "&Collapse" : "E&xpand";
            template.SetItem(BrowserContextMenuItemType.OPEN, toggleMenuItem);
        }

        private void OnLostFocus(object sender, EventArgs e) {
            selectionListener.FocusedArea = FocusedArea.OTHER;
        }

        /// <summary>
        /// Reports the last selected node, or an empty selection with a null folder when nothing
        /// was selected yet.
        /// </summary>
        private void OnGotFocus(object sender, EventArgs e) {
            selectionListener.FocusedArea = FocusedArea.FOLDERS_PANE;
            selectionListener.Selection = GetSelection(selectedNode);
        }

        /// <summary>
        /// Ignores selection while the tree is disabled and cancels selection of nodes without a
        /// Tag.
        /// </summary>
        private void OnSelectionChanged(object sender, TreeViewCancelEventArgs e) {
            TreeView tree = (TreeView)sender;
            if (!tree.Enabled) {
                return;
            }
            if (e.Node.Tag == null) {
                e.Cancel = true;
                return;
            }
            selectedNode = e.Node;            
            changeFolderTimer.Stop();
            // Selections made while the tree is not focused neither start navigation nor change
            // the listener's selection.
            if (tree.Focused) {
                changeFolderTimer.Start();
                selectionListener.Selection = GetSelection(selectedNode);
            }
        }

        /// <summary>
        /// Selection of one entry plus its parent folder; a top-level node gives a null folder, and
        /// a Tag that is not an IModelEntry is added as null.
        /// </summary>
        private Selection GetSelection(TreeNode node) {
            
            List<IModelEntry> entries = new List<IModelEntry>();
            IFolder folder = null;
            if (node != null) {
                entries.Add(node.Tag as IModelEntry);
                TreeNode parentNode = node.Parent;
                if (parentNode != null) folder = parentNode.Tag as IFolder;
            }
            return new Selection(folder, entries);
        }

        /// <summary>
        /// Called by the timer; assumes a selected Tag is an IFolder, which the tracker's
        /// folder-only nodes provide.
        /// </summary>
        private void ChangeFolder() {
            if (selectedNode != null && selectedNode.Tag != null) {
                browser.Navigate((IFolder)selectedNode.Tag);
            }
        }

        private void OnExpand(object sender, TreeViewCancelEventArgs e) {
            LoadSubfoldersIfNotLoaded(e.Node);
            OnNodeExpanded(e.Node);
        }

        /// <summary>
        /// During UpdateView the model's loaded folders are already in the tree, so no load is
        /// requested then.
        /// </summary>
        private void LoadSubfoldersIfNotLoaded(TreeNode node) {
            if (!viewUpdating && TreeViewUtils.SubfoldersNotLoaded(node.Nodes)) {
                IFolder folder = (IFolder) node.Tag;
                browser.LoadSubfolders(folder);                
            }
        }

        /// <summary>
        /// Child nodes keep their expanded state while the parent is collapsed, so re-expanding the
        /// parent also records those still-expanded descendants.
        /// </summary>
        private void OnNodeExpanded(TreeNode node) {
            IFolder folder = node.Tag as IFolder;
            if (folder != null) {
                AddExpandedFolder(folder);
                foreach(TreeNode child in node.Nodes) {
                    if (child.IsExpanded) OnNodeExpanded(child);
                }
            }
        }

        private void AddExpandedFolder(IFolder folder) {
            if (!expandedFolders.Contains(folder)) {
                expandedFolders.Add(folder);
                FireExpandedFoldersChanged(expandedFolders);
            }
        }

        /// <summary>
        /// Setting this also shows or hides the tree's root lines and informs the tracker.
        /// </summary>
        public bool AllowRootFolderCollapse {
            get { return allowRootCollapse; }
            set {
                allowRootCollapse = value;
                itemsTracker.AllowRootCollapse = value;
                controls.Tree.ShowRootLines = allowRootCollapse;
            }
        }

        /// <summary>
        /// Collapsing a root node is cancelled unless AllowRootFolderCollapse is true.
        /// </summary>
        private void OnCollapse(object sender, TreeViewCancelEventArgs e) {
            if (ItemsTracker.IsRoot(e.Node) && !allowRootCollapse) {
                e.Cancel = true;
                return;
            }
            OnNodeCollapsed(e.Node);
        }

        /// <summary>
        /// Removes the folder and all descendants from expandedFolders regardless of their own
        /// state, as they are no longer visible; OnNodeExpanded adds them back.
        /// </summary>
        private void OnNodeCollapsed(TreeNode node) {
            IFolder folder = node.Tag as IFolder;
            if (folder != null) {
                RemoveExpandedFolder(folder);
                foreach (TreeNode child in node.Nodes) {
                    OnNodeCollapsed(child);
                }
            }
        }

        private void RemoveExpandedFolder(IFolder folder) {
            if (expandedFolders.Contains(folder)) {
                expandedFolders.Remove(folder);
                FireExpandedFoldersChanged(expandedFolders);
            }
        }
        
        public event Action<ReadOnlyCollection<IFolder>> ExpandedFoldersChanged;

        public event Action<IList<IModelEntry>> ItemsActivated;

        /// <summary>
        /// Activation always reports a list of one entry.
        /// </summary>
        private void FireItemsActivated(IModelEntry entry) {
            Fire.Event(ItemsActivated, New.List(entry));
        }

        /// <summary>
        /// AsReadOnly wraps the live list rather than copying it, so subscribers that keep it see
        /// later changes.
        /// </summary>
        private void FireExpandedFoldersChanged(List<IFolder> folders) {
            Fire.Event(ExpandedFoldersChanged, folders.AsReadOnly());
        }

        /// <summary>
        /// Detaches model, tree, key and menu handlers and disposes the timer, the key listener and
        /// both trackers.
        /// </summary>
        public void Dispose() {
            model.CurrentFolderChanged -= OnChangeCurrentFolder;
            model.AfterDataAdded -= OnDataAdd;
            model.BeforeDataRemove -= OnRemoveData;
            model.AfterDataUpdate -= OnUpdateData;
            model.BeforeFolderClean -= itemsTracker.CleanFolder;
            controls.Tree.BeforeSelect -= OnSelectionChanged;
            controls.Tree.GotFocus -= OnGotFocus;
            controls.Tree.LostFocus -= OnLostFocus;
            controls.Tree.MouseDown -= OnMouseDown;
            controls.Tree.BeforeCollapse -= OnCollapse;
            controls.Tree.BeforeExpand -= OnExpand;
            keyPressListener.Dispose();
            toggleMenuItem.Click -= ToogleFocusedNode;
            contextMenu.Popup -= OnPopupContextMenu;
            contextMenu.Collapse -= OnCollapseContextMenu;
            changeFolderTimer.Dispose();
            itemsTracker.Dispose();
            dropTracker.Dispose();
        }
    }
}
