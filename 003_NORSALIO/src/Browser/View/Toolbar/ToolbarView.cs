/*
 * Runs the navigation toolbar: a path combo box listing each folder from the top down to the
 * current folder, plus Back and Forward buttons whose drop-down menus the context menu provider
 * fills. Init subscribes to model and combo events and leaves the combo disabled until
 * EnableActions turns it on. Current-folder changes rebuild both menus and the combo, data updates
 * rewrite matching item texts, and committing a combo selection navigates the browser. Dispose
 * detaches the handlers Init attached.
 */
namespace NORSALIO.Browser.View.Toolbar
{
	using System;
	using System.Collections.Generic;
    using System.Drawing;
	using System.Windows.Forms;
	
	using NORSALIO.Browser.Model;
	using NORSALIO.Browser.Controller;
	using NORSALIO.Common.StringUtils;
	using vbAccelerator.Components.Controls;
	using NORSALIO.Common;
	
	using NORSALIO.Common.GUI.IconExtractors;
	using NORSALIO.Common.GUI.IconExtractors.ImageLists;
	using NORSALIO.Common.GUI.Actions;
    using NORSALIO.Common.GUI;

	/// <summary>
	/// Bundles the three toolbar controls the view works with, so they reach its constructor as one
	/// argument.
	/// </summary>
	public class ToolbarControls
	{
	    IconComboBox comboBox;
	    ToolBarButton backBtn;
	    ToolBarButton forwardBtn;

        public ToolbarControls(IconComboBox comboBox, ToolBarButton backBtn, ToolBarButton forwardBtn)
	    {
	        this.comboBox = comboBox;
	        this.backBtn = backBtn;
	        this.forwardBtn = forwardBtn;
	    }
	    
	    public IconComboBox ComboBox
	    {
	        get
	        {
	            return comboBox;
	        }
	    }
	    
	    public ToolBarButton BackBtn
	    {
	        get
	        {
	            return backBtn;
	        }
	    }
	    
	    public ToolBarButton ForwardBtn
	    {
	        get
	        {
	            return forwardBtn;
	        }
	    }
	}
    internal class ToolbarView: IToolbarView, IBrowserView, IActionsContainer
    {
        IModel model;
        IBrowser browser;
        ToolbarControls controls;
        
        IIconExtractorFactory iconFactory;
        
        IImageListAdapter imageList;
        
        IBrowserContextMenuProvider contextMenuProvider;
        
        /// <summary>
        /// Called on each combo item right after CreateComboBoxItem fills it in, so outside code
        /// can adjust the item before it is added.
        /// </summary>
        Action<IconComboItem>   DecorateItem;
        
        public Action<IconComboItem> ComboBoxItemPostProcessor 
        {
            get
            {
                return DecorateItem;
            }
            set
            {
                DecorateItem = value;
            }
        }
        
        /// <summary>
        /// Contructs Toolbar
        /// </summary>
        public ToolbarView(IModel model, IBrowser browser, IBrowserContextMenuProvider contextMenuProvider, ToolbarControls controls, IIconExtractorFactory iconFactory, 
                ISelectionListener selectionTracker)
        {
            this.model = model;
            this.browser = browser;
            this.contextMenuProvider = contextMenuProvider;
            this.controls = controls;
            this.iconFactory = iconFactory;
            imageList = DotNetImageList.Adapt(controls.ComboBox.ImageList);
            // Starts with the ApplyTo.Nothing delegate, so DecorateItem is not null when items are
            // built before a post-processor is assigned.
            DecorateItem = Common.CollectionUtils.ApplyTo<IconComboItem>.Nothing;
            contextMenu = new System.Windows.Forms.ContextMenu(new MenuItem[] { new MenuItem("&Copy Path to Clipboard", OnCopyPath) });
            this.selectionTracker = selectionTracker;
        }
        
        public void Init(IBrowserControlsRegistry controlsRegistry)
        {
            model.CurrentFolderChanged += OnChangeCurrentFolder;
            model.AfterDataUpdate += OnDataUpdated;
            model.History.HistoryItemsRemoved += OnHistoryItemsRemoved;
            controls.ComboBox.GotFocus += OnGotFocus; 
            controls.ComboBox.SelectionChangeCommitted += OnSelectFolder;
            controls.ComboBox.ContextMenu = contextMenu;
            // The combo stays disabled until EnableActions(true), which also refreshes the Back
            // and Forward menus.
            controls.ComboBox.Enabled = false;
        }
        
        void OnHistoryItemsRemoved()
        {
            UpdateMenus();
        }
        
        public void Disable()
        {
            controls.ComboBox.Enabled = false;
            controls.BackBtn.Enabled = false;
            controls.ForwardBtn.Enabled = false;
        }

        /// <summary>
        /// Clears the panes' selection when the path combo gets focus, so pane actions do not act
        /// on stale items.
        /// </summary>
        private void OnGotFocus(object sender, EventArgs e)
        {
            // If user navigates through toolbar, then unselect all the items in panes.
            selectionTracker.FocusedArea = FocusedArea.OTHER;
            selectionTracker.Selection = Selection.Empty;
        }
        
        
        public void AcceptShortcut(KeyEventArgs args)
        {
            //do nothing
        }
        
        public void FillActionsPolicy(BrowserActionsPolicy policy)
        {
            // Registers this view with the policy through RegFirstDataLoadedActions.
            policy.RegFirstDataLoadedActions(this);
        }
        
        public void EnableActions(bool enable)
        {
            controls.ComboBox.Enabled = enable;
            if(enable)
            {
                UpdateMenus();
            }
        }
        
        private void OnSelectFolder(object sender, EventArgs e)
        {
            // The item's Tag holds the folder set in CreateComboBoxItem. Navigation happens only
            // when that folder differs from the model's current one, so committing the current
            // folder again does nothing.
            IFolder folder = (IFolder) controls.ComboBox.SelectedItem.Tag;
	        if (! model.CurrentFolder.Equals(folder))
	        {
	            browser.Navigate(folder);
	        }
        }
        
        private void OnChangeCurrentFolder(IFolder folder)
        {
            // Both menus and the combo are rebuilt on each current-folder change, so the
            // Back/Forward entries and the path follow the new folder.
            UpdateMenus();
            UpdateComboBox();
        }
	    
	    private void OnDataUpdated(FolderChangeEventArgs args)
	    {
            // Copies the children into a list so FindIndex can be used. Each combo item whose
            // folder equals one of the updated children gets the text FilePathUtil.CreatePath
            // builds, and items without a match keep their text.
            List<IModelEntry> children = new List<IModelEntry>(args.Children);
            int ind;  
            foreach (IconComboItem item in controls.ComboBox.Items)
            {
	        	IFolder folder = (IFolder) item.Tag;
	        	ind = children.FindIndex(entry => entry.Equals(folder));
	        	if (ind >= 0) // child is found
	        	    item.Text = FilePathUtil.CreatePath(children[ind], model);
            }
	    }
	    
        /// <summary>
        /// Clears each drop-down before refilling it so entries don't pile up, then rebuilds that
        /// button's tooltip from the new first entry.
        /// </summary>
        void UpdateMenus()
        {
            controls.ForwardBtn.DropDownMenu.MenuItems.Clear();
            contextMenuProvider.FillForwardMenu(controls.ForwardBtn.DropDownMenu);
            UpdateToolTip(controls.ForwardBtn, "Forward");
            
            controls.BackBtn.DropDownMenu.MenuItems.Clear();
            contextMenuProvider.FillBackMenu(controls.BackBtn.DropDownMenu);
            UpdateToolTip(controls.BackBtn, "Back");
        }
        
        void UpdateToolTip(ToolBarButton btn, string prefix)
        {
            // With entries, the tooltip reads for example "Back to Documents" when the first menu
            // item is Documents. With an empty menu it is just "Back".
            btn.ToolTipText = prefix + (btn.DropDownMenu.MenuItems.Count > 0 
                ? " to " + btn.DropDownMenu.MenuItems[0].Text
                    : ""); 
        }
        
        void UpdateComboBox()
        {
            // The path runs from the top folder to the current one. Each folder extends the
            // accumulated backslash path and gets one more indent step, so folders A then B give
            // \A at indent 0 and \A\B at indent 1.
            List<IFolder> path = Common.Utils.Path.In(model).To<IFolder>(model.CurrentFolder);
            controls.ComboBox.Items.Clear();
            
            int indent = 0;
            System.Text.StringBuilder pathBuilder = new System.Text.StringBuilder();
            IconComboItem item;
            foreach (IFolder folder in path)
            {
                pathBuilder.Append("\\").Append(folder.Name);
                item = CreateComboBoxItem(pathBuilder.ToString(), folder, indent++);
                item.Owner = controls.ComboBox;
            	controls.ComboBox.Items.Add(item);
            }
            
            // Selects the last item, which is the current folder. With an empty path this sets -1,
            // meaning no selection.
            controls.ComboBox.SelectedIndex = controls.ComboBox.Items.Count - 1;
        }
        
        IconComboItem CreateComboBoxItem(string path, IFolder folder, int indent)
        {
            IconComboItem item = new FolderIconComboItem();
            item.AutoHeight  = true;
            item.Indentation = indent;
            item.Text  = path;
            item.Tag   = folder;
            // The icon is the open-folder icon for this folder, taken as an index into the combo's
            // image list adapted in the constructor.
            item.Icon  = iconFactory.CreateOpenFolderExtractor(folder, imageList).ExtractIcon();
            DecorateItem(item);
            return item;
        }
        
        ContextMenu contextMenu;
        
        void OnCopyPath(object sender, EventArgs e)
        {
            // Copies the selected item's text, which is either the accumulated backslash path or
            // the text OnDataUpdated wrote.
            IconComboItem item = controls.ComboBox.SelectedItem;
            Clipboard.SetText(item.Text);
        }
        
        /// <summary>
        /// ToString returns just the folder name while isInlist is set, and the base text
        /// otherwise. DrawItem sets isInlist only for the span of the base DrawItem call, and the
        /// finally block clears it even when drawing throws.
        /// </summary>
        class FolderIconComboItem: IconComboItem
        {
            public override void DrawItem(Graphics graphics, ImageList imageList, Rectangle bounds, Font defaultFont, 
                bool selected, bool rightToLeft, bool inList)
            {
                try
                {
                    isInlist = inList;
                    base.DrawItem(graphics, imageList, bounds, defaultFont, selected, rightToLeft, inList);
                }
                finally
                {
                    isInlist = false;
                }
            }
            
            public override string ToString ()
            {
                IFolder folder = (IFolder) Tag;
                if (isInlist)
                {
                    return folder.Name;
                }
                return base.ToString();
            }
            
            bool isInlist = false;
        }
        
        ISelectionListener selectionTracker;
        
        
        /// <summary>
        /// Detaches the handlers Init attached to the model, its history and the combo box.
        /// </summary>
        public void Dispose()
        {
            model.CurrentFolderChanged -= OnChangeCurrentFolder;
            model.AfterDataUpdate -= OnDataUpdated;
            model.CurrentFolderChanged -= OnChangeCurrentFolder;
            model.History.HistoryItemsRemoved -= OnHistoryItemsRemoved;
            controls.ComboBox.GotFocus -= OnGotFocus; 
            controls.ComboBox.SelectionChangeCommitted -= OnSelectFolder;
        }

    }
}
