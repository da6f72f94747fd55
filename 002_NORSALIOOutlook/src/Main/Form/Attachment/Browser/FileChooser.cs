/*
 * A modal "Attach Files and Folders" dialog that lets the user browse a server's folders and files
 * and hands the chosen entries to a caller as attachments. The constructor builds the form's
 * controls, maps them to browser actions and gives them to a browser facade from the factory, then
 * subscribes to the facade's context-menu, item, activation and selection events. ShowDialog
 * stores the caller's listener only for the length of the modal call and logs in first when
 * needed. Insertion is enabled only when Outlook.Distribution.Utils.Can.Distribute accepts the
 * current selection. Chosen entries become attachments through AttachmentsCreator and are sent
 * with the server the change tracker last logged into.
 */
namespace NORSALIO.Outlook.Main.Form.Attachment.Browser {
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Collections.Generic;
	using System.ComponentModel;
	using NORSALIO.Browser.Model;
    using NORSALIO.Common;
	using NORSALIO.Common.GUI;
	using NORSALIO.Browser;
	using NORSALIO.Browser.ErrorHandler;
	using NORSALIO.Common.Utils;
    using NORSALIO.Common.Distribution;
    using NORSALIO.Common.GUI.Actions;
    using NORSALIO.WS;
    using NORSALIO.Browser.View;
    using NORSALIO.Browser.View.Utils;
    using NORSALIO.Common.Platform;
    using NORSALIO.Browser.View.Toolbar;
    using NORSALIO.Browser.View.FilesPane;
    using NORSALIO.Browser.View.FoldersPane;

	public partial class FileChooser : Form, IFileChooser {
        /// <summary>
        /// Used only to record an exception escaping ShowDialog before it is rethrown.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(FileChooser));

        private IHelpUtil helpUtil;
        private ICPRegistry cpRegistry;
        private IBrowserFacade explorer;

        /// <summary>
        /// These two items are reused every time a context menu is built: FillContextMenu places
        /// them into the menu template. In WinForms "&amp;&amp;" shows a literal ampersand and a
        /// single "&amp;" marks the access key.
        /// </summary>
        private MenuItem insertContextMenuItem = new MenuItem("In&sert");
        private MenuItem insertAndKeepOpenContextMenuItem = new MenuItem("Insert && &Keep Dialog Open");
                
        /// <summary>
        /// Set at the start of ShowDialog and reset to null in its finally block, so attachments
        /// can only be delivered while the dialog is showing.
        /// </summary>
        private BinaryAction<List<IAttachment>, IServerKey> AddAttachments;

        private Actions actions;

        /// <summary>
        /// The first two actions take their Arg from the browser's selection or from the file-name
        /// box. The two menu actions take theirs from the selection of the context menu that is
        /// being opened. Each action's Enabled state is set by the distribution check.
        /// </summary>
        private ArgAction<Selection> insertAction;
        private ArgAction<Selection> insertAndKeepOpenAction;
        private ArgAction<Selection> insertMenuAction;
        private ArgAction<Selection> insertAndKeepOpenMenuAction;
        
        private ArgAction<HelpChapters> openHelpPage;

        /// <summary>
        /// Remembers the server that was last logged into. SetupCurrentFolder uses it to decide
        /// whether to log in again, and its CurrentServer is sent along with every batch of
        /// attachments.
        /// </summary>
        private FileChooserServerChangeTracker cpChangeTracker;
                
        #region UI controls
        private ToolBarButton backButton;
        private ToolBarButton upButton;
        private ToolBarButton viewModeButton;
        private ToolBarButton refreshButton;
        private ToolBarButton separator;
        private ToolBarButton helpButton;
        private Label lookInLabel;        
        private TextBox fnameTextBox;
        private Button cancelButton;
        private Label fnameLabel;
        private Label ftypeLabel;
        private ComboBox ftypeComboBox;
        private ImageList contentsIL;
        private ContextMenu insertContextMenu;
        private ContextMenu viewModesContextMenu;
        private MenuItem insertMenuItem;
        private MenuItem insertAndKeepOpenMenuItem;
        private ToolBar browsingToolBar;
        private IContainer components;
        private ImageList toolbarImageList;
        private Button insertButton;
        private MenuItem viewModeIconsMenuItem;
        private MenuItem viewModeListMenuItem;
        private MenuItem viewModeDetailsMenuItem;
        private ImageList contentsILBig;
        private ToolBarButton forthButton;
		private vbAccelerator.Components.Controls.IconComboBox navigationComboBox;
		private RadioButton insertContextMenuButton;
		private SplitContainer splitContainer1;
		private DoubleBufferedTreeView foldersTree;
		private DoubleBufferedListView filesList;
        private ImageList cbxImageList;
        private ImageList tvImageList;
        #endregion

        /// <summary>
        /// Order matters here. InitializeComponent must create the controls before anything binds
        /// to them. ClassifyControls must build the registry before the factory receives it. Event
        /// handlers can only be attached once the facade exists.
        /// </summary>
        public FileChooser(ICPRegistry cpRegistry, IModelUpdate model, IBrowserFacadeFactory browserFactory, IHelpUtil helpUtil) {            
            this.helpUtil = helpUtil;
            
            this.cpRegistry = cpRegistry;

            // Created before the controls, because ShowDialog and BindToServer read it later.
            cpChangeTracker = new FileChooserServerChangeTracker(cpRegistry);

			InitializeComponent();

			// Tree nodes that set no image of their own use index 0, selected or not.
			foldersTree.ImageIndex = foldersTree.SelectedImageIndex = 0;

            BindImageLists();

            InitFileExtComboBox();

            BrowserControlsRegistry buttons = ClassifyControls();
            
			CreateActions();

			// The panes' controls are wrapped in bundles so the facade can drive them directly.
			FilesPaneControls filesPaneControls = new FilesPaneControls(filesList, buttons);
			ToolbarControls toolbarControls = new ToolbarControls(navigationComboBox, backButton, forthButton);
			FoldersPaneControls foldersPaneControls = new FoldersPaneControls(foldersTree);
			explorer = browserFactory.CreateOLBrowser(model, buttons, filesPaneControls, foldersPaneControls, toolbarControls);

			explorer.ContextMenuNotify.BeforeShowContextMenu += FillContextMenu;

			explorer.FilesPaneView.ItemPostProcessor += UpdateItemIcon;
			explorer.FilesPaneView.ItemsActivated += OnItemsActivated;

			explorer.FoldersPaneView.NodePostProcessor += UpdateItemIcon;
			explorer.FoldersPaneView.ItemsActivated += OnItemsActivated;

			explorer.SelectionProvider.SelectionChanged += OnSelectionChanged;

			// Both chains get the same changes, so active and silent error handling resolve server
			// changes in the same way.
			CustomizeErrorHandlers(explorer.Controller.ActiveHandlers, cpRegistry);
			CustomizeErrorHandlers(explorer.Controller.SilentHandlers, cpRegistry);
		}

        /// <summary>
        /// Runs before each browser context menu is shown. The Insert item becomes the bold default
        /// only in the files pane when no other template item is already default. Both insert menu
        /// actions take the menu's selection and are enabled only when that selection can be
        /// distributed.
        /// </summary>
        private void FillContextMenu(ContextMenuArgs args) {
            insertContextMenuItem.DefaultItem = IsDefaultInsert(args);
                    
            args.MenuTemplate.SetItem(BrowserContextMenuItemType.INSERT, insertContextMenuItem);
            args.MenuTemplate.SetItem(BrowserContextMenuItemType.INSERT_AND_KEEP_OPEN, insertAndKeepOpenContextMenuItem);

            bool isSelectionDistributable = Outlook.Distribution.Utils.Can.Distribute(args.Selection.SelectedItems);
    		insertMenuAction.Arg = args.Selection;
	    	insertMenuAction.Enabled = isSelectionDistributable;
		    insertAndKeepOpenMenuAction.Arg = args.Selection;
		    insertAndKeepOpenMenuAction.Enabled = isSelectionDistributable;
		}

		/// <summary>
		/// Example: a right-click in the files pane on a template with no default item returns
		/// true. The folders pane always returns false, and so does any template that already has a
		/// default item.
		/// </summary>
		private static bool IsDefaultInsert(ContextMenuArgs args) {
		    if (args.Area == FocusedArea.FILES_PANE) {
				foreach (MenuItem menuItem in args.MenuTemplate.Items) {
						if (menuItem.DefaultItem) {
							return false;
						}
				}

                return true;
		    }
		    else {
		        return false;
		    }
		}

        /// <summary>
        /// Stale server keys are resolved through the registry's GetActualServer. The root-folder
        /// handler is pushed to the front of the chain, ahead of the existing handlers.
        /// </summary>
        private void CustomizeErrorHandlers(ErrorHandlersChain handlers, ICPRegistry conParamsRegistry) {
            handlers.FindHandler<ServerChangedErrorHandler>().NewServerObtainer = conParamsRegistry.GetActualServer;
            handlers.PushFront(new OutlookRootFolderInaccessibleHandler(explorer.Model, explorer.FoldersPaneView, explorer.Browser));
        }

        /// <summary>
        /// Maps each browser action to the toolbar button or view-mode menu item that triggers it
        /// and shows its state. Back and forward are drop-down buttons in the designer code, and
        /// each gets a fresh empty ContextMenu here.
        /// </summary>
        private BrowserControlsRegistry ClassifyControls() {
            BrowserControlsRegistry result = new BrowserControlsRegistry();
            
            result.ClassifyControl(BrowserActions.NAVIGATE_BACK, new ToolBarBtnActionControl(backButton));
            
            backButton.DropDownMenu = new ContextMenu();

            result.ClassifyControl(BrowserActions.NAVIGATE_FORWARD, new ToolBarBtnActionControl(forthButton));
            
            forthButton.DropDownMenu = new ContextMenu();

            result.ClassifyControl(BrowserActions.NAVIGATE_UP, new ToolBarBtnActionControl(upButton));
            result.ClassifyControl(BrowserActions.REFRESH, new ToolBarBtnActionControl(refreshButton));

            result.ClassifyControl(BrowserActions.SWITCH_FILES_PANE_VIEW, new ToolBarBtnActionControl(viewModeButton));

            result.ClassifyControl(BrowserActions.FILES_PANE_VIEW_DETAILS, new MenuActionControl(viewModeDetailsMenuItem));
            result.ClassifyControl(BrowserActions.FILES_PANE_VIEW_ICONS, new MenuActionControl(viewModeIconsMenuItem));
			result.ClassifyControl(BrowserActions.FILES_PANE_VIEW_LIST, new MenuActionControl(viewModeListMenuItem));

            return result; 
        }
        		
		/// <summary>
		/// Steps in order: store the listener, restore the tree's expanded folders, log in if
		/// required, then run the modal loop. Any exception is logged and rethrown, and the
		/// listener is cleared in every case.
		/// </summary>
		public DialogResult ShowDialog(IServerKey server, BinaryAction<List<IAttachment>, IServerKey> attachmentsListener) {
            try {
                AddAttachments = attachmentsListener;

                explorer.FoldersPaneView.RestoreExpandedFolders();

                SetupCurrentFolder(server);

                return ShowDialog();
            }
            catch (Exception e) {
                log.Error("Error in attachments dialog", e);
                throw;
            }
            finally {
                AddAttachments = null;
            }
        }
        		
		/// <summary>
		/// If the browser is on a non-default key that is the same as the actual server behind the
		/// default key, it switches back to the default server. In every other case it logs out.
		/// </summary>
		public void UnbindFromServer() {
			if (!explorer.Controller.CurrentServer.IsDefault && explorer.Controller.CurrentServer.Equals(cpRegistry.GetActualServer(ServerKeys.Default))) {
				explorer.Controller.SwitchToDefaultServer(cpRegistry);
				return;
			}

			explorer.Controller.Logout();
		}

		/// <summary>
		/// Switches to the real server only when the current key is the default one and it resolves
		/// to the server the tracker last logged into. In every other case it does nothing.
		/// </summary>
		public void BindToServer() {
			if (cpRegistry.GetActualServer(explorer.Controller.CurrentServer).Equals(cpChangeTracker.CurrentServer) && explorer.Controller.CurrentServer.IsDefault) {
				explorer.Controller.SwitchToRealServer(cpRegistry);
				return;
			}
		}

        /// <summary>
        /// Also called with a built selection from ChangeSelectionByAttachmentName. That call
        /// updates the actions and the drop-down insert button but not the highlighted items in the
        /// panes.
        /// </summary>
        private void OnSelectionChanged(Selection selection) {
			insertAction.Arg = selection;
			insertAndKeepOpenAction.Arg = selection;

			var can = Outlook.Distribution.Utils.Can.Distribute(selection.SelectedItems);

			insertAction.Enabled = can;
			insertContextMenuButton.Enabled = can;
			insertAndKeepOpenAction.Enabled = can;
		}
        				
        private void OnChangeAttachmentName(object sender, EventArgs e) {
            ChangeSelectionByAttachmentName(fnameTextBox.Text);
        }
        				
        /// <summary>
        /// Runs on the Enter event, which is focus entering the box, not the Return key. It
        /// reapplies a non-empty typed name to the selection.
        /// </summary>
        private void OnEnterInAttachmentName(object sender, EventArgs e) {
            string attachmentName = fnameTextBox.Text;

            if (!CollectionUtils.Is.NullOrEmpty(attachmentName)) ChangeSelectionByAttachmentName(attachmentName);
        }
        		
        /// <summary>
        /// Looks for an entry in the current folder whose name matches exactly, ignoring case, and
        /// keeps only the first match. For example, typing "Report.PDF" selects "report.pdf". With
        /// no match, or when the folder has no children, an empty selection is still passed on, so
        /// the insert state is checked again.
        /// </summary>
        private void ChangeSelectionByAttachmentName(string attachmentName) {
			IFolder currentFolder = explorer.Model.CurrentFolder;
			List<IModelEntry> newSelection = new List<IModelEntry>();

			var children = explorer.Model.GetChildren(currentFolder);
            if (children != null) {
                int idx = new List<IModelEntry>(children).FindIndex(entry => entry.Name.ToLower().Equals(attachmentName.ToLower()));

                if (idx >= 0) {
                    newSelection.Add(children[idx]);
                }
            }

			OnSelectionChanged(new Selection(currentFolder, newSelection));
        }		

		/// <summary>
		/// Raised by both panes. The items are attached and the dialog closes only when every
		/// activated item passes the distribution check; otherwise nothing happens.
		/// </summary>
		private void OnItemsActivated(IList<IModelEntry> items) {
			bool doAttach = Outlook.Distribution.Utils.Can.Distribute(items);

			if (doAttach) {
				NotifyAttachmentsSelected(items);
				CloseDialog();
			}
		}

		private void Insert(Selection selection) {
			NotifyAttachmentsSelected(selection.SelectedItems);

			CloseDialog();
		}

		/// <summary>
		/// The form instance is reused across ShowDialog calls. Clearing the name box fires
		/// TextChanged, which passes an empty selection to OnSelectionChanged, so the next session
		/// does not start with a stale name.
		/// </summary>
		private void CloseDialog() {
            filesList.Focus();
            fnameTextBox.Text = "";
            Close();
		}

		/// <summary>
		/// Does not close the dialog, so one ShowDialog call can deliver several batches to the
		/// listener.
		/// </summary>
		private void InsertAndKeepOpen(Selection selection) {
            NotifyAttachmentsSelected(selection.SelectedItems);
        }
        				        				
        /// <summary>
        /// Logs in when the browser is logged out or the tracker reports a different server. The
        /// tracker then records that server for later checks.
        /// </summary>
        private void SetupCurrentFolder(IServerKey server) {
			if (explorer.Controller.IsLoggedOut || cpChangeTracker.NeedRelogin(server)) {
				explorer.Controller.Login(server);
				cpChangeTracker.LoggedIn(server);
			}
        }

        private void BindImageLists() {
            BindImageList.To(filesList, contentsIL, contentsILBig);
            BindImageList.To(foldersTree, tvImageList);
            BindImageList.To(navigationComboBox, cbxImageList);
        }

		private void InitFileExtComboBox() {
			FileChooserHelper.AddFilters(ftypeComboBox);

			ftypeComboBox.SelectedIndex = 0;
			ftypeComboBox.SelectionChangeCommitted += FilterChanged;
		}
                        
        /// <summary>
        /// Applied to each item the files pane or folders tree produces. Entries that fail the
        /// distribution check are marked through ViewHelper.
        /// </summary>
        private static void UpdateItemIcon(IControlItem item) {
            if (!Outlook.Distribution.Utils.Can.Distribute(item.ModelEntry)) {
                ViewHelper.MarkNonDistributable(item);
            }
        }

		private void OnCancel(object sender, EventArgs e) {
			Close();
		}
		
		/// <summary>
		/// Calls AddAttachments directly, so it is only meaningful while ShowDialog has a listener
		/// stored.
		/// </summary>
		private void NotifyAttachmentsSelected(IList<IModelEntry> items) {			
			AddAttachments(AttachmentsCreator.Create(items), cpChangeTracker.CurrentServer);
		}

        /// <summary>
        /// KeyPreview is set in the designer code, so the form gets key-up events before the
        /// focused control and passes them to the browser's shortcut handling.
        /// </summary>
        private void OnKeyUp(object sender, KeyEventArgs e) {
            explorer.Controller.AcceptShortcut(e);
        }
        
        /// <summary>
        /// Pressing Return in the name box runs the same action as the main Insert command, using
        /// the selection set by the last name change.
        /// </summary>
        private void OnKeyDownInFilename(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                insertAction.Execute();
            }            
        }

        /// <summary>
        /// The type combo box holds RegExFilesFilter objects added by FileChooserHelper.AddFilters.
        /// The chosen filter's Filter becomes the files pane's contents filter.
        /// </summary>
        private void FilterChanged(object sender, EventArgs e) {
            NORSALIO.Common.GUI.BrowserController.RegExFilesFilter filter = (NORSALIO.Common.GUI.BrowserController.RegExFilesFilter)ftypeComboBox.SelectedItem;
            explorer.FilesPaneView.ContentsFilter = filter.Filter;
        }

		/// <summary>
		/// Opens the insert menu just under the small arrow button. The button is a RadioButton
		/// drawn as a button, so it is unchecked again to keep it from staying pressed.
		/// </summary>
		private void OnInsertContextMenuButton(object sender, EventArgs e) {
			ContextMnuUtil.ShowPopupMenu(new Point(0, insertContextMenuButton.Height), insertContextMenuButton.Handle, insertContextMenu);
			insertContextMenuButton.Checked = false;
		} 

		/// <summary>
		/// Detaches this form's handlers from the facade before disposing it.
		/// </summary>
		private void DoDispose() {
			explorer.ContextMenuNotify.BeforeShowContextMenu -= FillContextMenu;
			explorer.FilesPaneView.ItemPostProcessor -= UpdateItemIcon;
			explorer.FoldersPaneView.NodePostProcessor -= UpdateItemIcon;
			explorer.SelectionProvider.SelectionChanged -= OnSelectionChanged;

			explorer.Dispose();
		}
		
        /// <summary>
        /// DoDispose runs only on an explicit dispose; the finalizer must not touch the explorer.
        /// </summary>
        protected override void Dispose(bool disposing) {            
            if (disposing) {
                DoDispose();
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Layout code. It wires the name box's Enter, TextChanged and KeyDown events, the Cancel
		/// and drop-down button clicks, and the form's KeyUp. The Insert button starts disabled,
		/// has DialogResult OK and no Click handler here, and Cancel is the form's CancelButton.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileChooser));
			this.browsingToolBar = new System.Windows.Forms.ToolBar();
			this.backButton = new System.Windows.Forms.ToolBarButton();
            this.forthButton = new System.Windows.Forms.ToolBarButton();
			this.upButton = new System.Windows.Forms.ToolBarButton();
			this.refreshButton = new System.Windows.Forms.ToolBarButton();
			this.viewModeButton = new System.Windows.Forms.ToolBarButton();
			this.viewModesContextMenu = new System.Windows.Forms.ContextMenu();
			this.viewModeIconsMenuItem = new System.Windows.Forms.MenuItem();
			this.viewModeListMenuItem = new System.Windows.Forms.MenuItem();
			this.viewModeDetailsMenuItem = new System.Windows.Forms.MenuItem();
			this.separator = new System.Windows.Forms.ToolBarButton();
			this.helpButton = new System.Windows.Forms.ToolBarButton();
			this.toolbarImageList = new System.Windows.Forms.ImageList(this.components);
			this.lookInLabel = new System.Windows.Forms.Label();
			this.contentsILBig = new System.Windows.Forms.ImageList(this.components);
			this.contentsIL = new System.Windows.Forms.ImageList(this.components);
			this.fnameTextBox = new System.Windows.Forms.TextBox();
			this.cancelButton = new System.Windows.Forms.Button();
			this.insertContextMenu = new System.Windows.Forms.ContextMenu();
			this.insertMenuItem = new System.Windows.Forms.MenuItem();
			this.insertAndKeepOpenMenuItem = new System.Windows.Forms.MenuItem();
			this.fnameLabel = new System.Windows.Forms.Label();
			this.ftypeLabel = new System.Windows.Forms.Label();
			this.ftypeComboBox = new System.Windows.Forms.ComboBox();
			this.insertButton = new System.Windows.Forms.Button();
			this.navigationComboBox = new vbAccelerator.Components.Controls.IconComboBox();
			this.insertContextMenuButton = new System.Windows.Forms.RadioButton();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.foldersTree = new NORSALIO.Common.GUI.DoubleBufferedTreeView();
			this.filesList = new NORSALIO.Common.GUI.DoubleBufferedListView();
            this.cbxImageList = new System.Windows.Forms.ImageList(this.components);
            this.tvImageList = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // browsingToolBar
            // 
            this.browsingToolBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browsingToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.browsingToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.backButton,
            this.forthButton,
            this.upButton,
            this.refreshButton,
            this.viewModeButton,
            this.separator,
            this.helpButton});
            this.browsingToolBar.Divider = false;
            this.browsingToolBar.Dock = System.Windows.Forms.DockStyle.None;
            this.browsingToolBar.DropDownArrows = true;
            this.browsingToolBar.ImageList = this.toolbarImageList;
            this.browsingToolBar.Location = new System.Drawing.Point(478, 7);
            this.browsingToolBar.Name = "browsingToolBar";
            this.browsingToolBar.ShowToolTips = true;
            this.browsingToolBar.Size = new System.Drawing.Size(198, 26);
            this.browsingToolBar.TabIndex = 4;
            this.browsingToolBar.TabStop = true;
            // 
            // backButton
            // 
            this.backButton.Enabled = false;
            this.backButton.ImageIndex = 2;
            this.backButton.Name = "backButton";
            this.backButton.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.backButton.ToolTipText = "Back";
            // 
            // forthButton
            // 
            this.forthButton.Enabled = false;
            this.forthButton.ImageIndex = 3;
            this.forthButton.Name = "forthButton";
            this.forthButton.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.forthButton.ToolTipText = "Forward";
            // 
            // upButton
            // 
            this.upButton.Enabled = false;
            this.upButton.ImageIndex = 4;
            this.upButton.Name = "upButton";
            this.upButton.ToolTipText = "Up One Level";
            // 
            // refreshButton
            // 
            this.refreshButton.ImageIndex = 5;
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.ToolTipText = "Reload Folder Information";
            // 
            // viewModeButton
            // 
            this.viewModeButton.DropDownMenu = this.viewModesContextMenu;
            this.viewModeButton.ImageIndex = 6;
            this.viewModeButton.Name = "viewModeButton";
            this.viewModeButton.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.viewModeButton.ToolTipText = "Views";
            // 
            // viewModesContextMenu
            // 
            this.viewModesContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.viewModeIconsMenuItem,
            this.viewModeListMenuItem,
            this.viewModeDetailsMenuItem});
            // 
            // viewModeIconsMenuItem
            // 
            this.viewModeIconsMenuItem.Index = 0;
            this.viewModeIconsMenuItem.RadioCheck = true;
            this.viewModeIconsMenuItem.Text = "Icons";
            // 
            // viewModeListMenuItem
            // 
            this.viewModeListMenuItem.Checked = true;
            this.viewModeListMenuItem.Index = 1;
            this.viewModeListMenuItem.RadioCheck = true;
            this.viewModeListMenuItem.Text = "List";
            // 
            // viewModeDetailsMenuItem
            // 
            this.viewModeDetailsMenuItem.Index = 2;
            this.viewModeDetailsMenuItem.RadioCheck = true;
            this.viewModeDetailsMenuItem.Text = "Details";
            // 
            // separator
            // 
            this.separator.Name = "separator";
            this.separator.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // helpButton
            // 
            this.helpButton.ImageIndex = 7;
            this.helpButton.Name = "helpButton";
            this.helpButton.ToolTipText = "View Thru. Help";
            // 
            // toolbarImageList
            // 
            this.toolbarImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("toolbarImageList.ImageStream")));
            this.toolbarImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.toolbarImageList.Images.SetKeyName(0, "RootFolder");
            this.toolbarImageList.Images.SetKeyName(1, "DownArrow");
            this.toolbarImageList.Images.SetKeyName(2, "Back");
            this.toolbarImageList.Images.SetKeyName(3, "Forward");
            this.toolbarImageList.Images.SetKeyName(4, "Up");
            this.toolbarImageList.Images.SetKeyName(5, "Refresh");
            this.toolbarImageList.Images.SetKeyName(6, "ChangeView");
            this.toolbarImageList.Images.SetKeyName(7, "Help");
            // 
            // lookInLabel
            // 
            this.lookInLabel.Location = new System.Drawing.Point(8, 10);
            this.lookInLabel.Name = "lookInLabel";
            this.lookInLabel.Size = new System.Drawing.Size(41, 16);
            this.lookInLabel.TabIndex = 2;
            this.lookInLabel.Text = "Folder:";
            // 
            // contentsILBig
            // 
            this.contentsILBig.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.contentsILBig.ImageSize = new System.Drawing.Size(32, 32);
            this.contentsILBig.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // contentsIL
            // 
            this.contentsIL.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("contentsIL.ImageStream")));
            this.contentsIL.TransparentColor = System.Drawing.Color.Transparent;
            this.contentsIL.Images.SetKeyName(0, "Open_Root_16.gif");
            // 
            // fnameTextBox
            // 
            this.fnameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fnameTextBox.Location = new System.Drawing.Point(80, 418);
            this.fnameTextBox.Name = "fnameTextBox";
            this.fnameTextBox.Size = new System.Drawing.Size(506, 20);
            this.fnameTextBox.TabIndex = 7;
            this.fnameTextBox.Enter += new System.EventHandler(this.OnEnterInAttachmentName);
            this.fnameTextBox.TextChanged += new System.EventHandler(this.OnChangeAttachmentName);
            this.fnameTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownInFilename);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(594, 449);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(88, 23);
            this.cancelButton.TabIndex = 11;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.Click += new System.EventHandler(this.OnCancel);
            // 
            // insertContextMenu
            // 
            this.insertContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.insertMenuItem,
            this.insertAndKeepOpenMenuItem});
            // 
            // insertMenuItem
            // 
            this.insertMenuItem.Index = 0;
            this.insertMenuItem.Text = "Insert";
            // 
            // insertAndKeepOpenMenuItem
            // 
            this.insertAndKeepOpenMenuItem.Index = 1;
            this.insertAndKeepOpenMenuItem.Text = "Insert && Keep Dialog Open";
            // 
            // fnameLabel
            // 
            this.fnameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.fnameLabel.Location = new System.Drawing.Point(8, 421);
            this.fnameLabel.Name = "fnameLabel";
            this.fnameLabel.Size = new System.Drawing.Size(64, 19);
            this.fnameLabel.TabIndex = 6;
            this.fnameLabel.Text = "File &name:";
            // 
            // ftypeLabel
            // 
            this.ftypeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ftypeLabel.Location = new System.Drawing.Point(8, 453);
            this.ftypeLabel.Name = "ftypeLabel";
            this.ftypeLabel.Size = new System.Drawing.Size(72, 19);
            this.ftypeLabel.TabIndex = 8;
            this.ftypeLabel.Text = "Files of &type:";
            // 
            // ftypeComboBox
            // 
            this.ftypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ftypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ftypeComboBox.ItemHeight = 13;
            this.ftypeComboBox.Location = new System.Drawing.Point(80, 450);
            this.ftypeComboBox.Name = "ftypeComboBox";
            this.ftypeComboBox.Size = new System.Drawing.Size(506, 21);
            this.ftypeComboBox.TabIndex = 9;
            // 
            // insertButton
            // 
            this.insertButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.insertButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.insertButton.Enabled = false;
            this.insertButton.Location = new System.Drawing.Point(594, 417);
            this.insertButton.Name = "insertButton";
            this.insertButton.Size = new System.Drawing.Size(72, 23);
            this.insertButton.TabIndex = 10;
            this.insertButton.Text = "&Insert";
            // 
            // navigationComboBox
            // 
            this.navigationComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.navigationComboBox.AutoComplete = false;
            this.navigationComboBox.BorderStyle = vbAccelerator.Components.Controls.IconComboBox.DrawingStyle.FlatEdge;
            this.navigationComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.navigationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.navigationComboBox.FormattingEnabled = true;
            this.navigationComboBox.FullRowSelect = true;
            this.navigationComboBox.GridLines = false;
            this.navigationComboBox.HighlightStyle = vbAccelerator.Components.Controls.IconComboBox.DrawingStyle.FlatEdge;
            this.navigationComboBox.ImageList = null;
            this.navigationComboBox.IndentationSize = 8;
            this.navigationComboBox.Location = new System.Drawing.Point(55, 7);
            this.navigationComboBox.Name = "navigationComboBox";
            this.navigationComboBox.Size = new System.Drawing.Size(417, 21);
            this.navigationComboBox.TabIndex = 13;
            this.navigationComboBox.TextBoxIcon = false;
            // 
            // insertContextMenuButton
            // 
            this.insertContextMenuButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.insertContextMenuButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.insertContextMenuButton.ContextMenu = this.insertContextMenu;
            this.insertContextMenuButton.ImageIndex = 1;
            this.insertContextMenuButton.ImageList = this.toolbarImageList;
            this.insertContextMenuButton.Location = new System.Drawing.Point(666, 417);
            this.insertContextMenuButton.Name = "insertContextMenuButton";
            this.insertContextMenuButton.Size = new System.Drawing.Size(16, 23);
            this.insertContextMenuButton.TabIndex = 12;
            this.insertContextMenuButton.Click += new System.EventHandler(this.OnInsertContextMenuButton);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(12, 37);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.foldersTree);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.filesList);
            this.splitContainer1.Size = new System.Drawing.Size(670, 365);
            this.splitContainer1.SplitterDistance = 216;
            this.splitContainer1.TabIndex = 14;
            // 
            // foldersTree
            // 
            this.foldersTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.foldersTree.DoubleBuffered = true;
            this.foldersTree.HideSelection = false;
            this.foldersTree.Location = new System.Drawing.Point(0, 0);
            this.foldersTree.Name = "foldersTree";
            this.foldersTree.ShowNodeToolTips = true;
            this.foldersTree.Size = new System.Drawing.Size(216, 365);
            this.foldersTree.TabIndex = 0;
            // 
            // filesList
            // 
            this.filesList.AllowColumnReorder = true;
            this.filesList.AutoArrange = false;
            this.filesList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filesList.DoubleBuffered = true;
            this.filesList.FullRowSelect = true;
            this.filesList.HideSelection = false;
            this.filesList.Location = new System.Drawing.Point(0, 0);
            this.filesList.Name = "filesList";
            this.filesList.ShowItemToolTips = true;
            this.filesList.Size = new System.Drawing.Size(450, 365);
            this.filesList.TabIndex = 6;
            this.filesList.UseCompatibleStateImageBehavior = false;
            this.filesList.View = System.Windows.Forms.View.List;
            // 
            // cbxImageList
            // 
            this.cbxImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.cbxImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.cbxImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tvImageList
            // 
            this.tvImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("tvImageList.ImageStream")));
            this.tvImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.tvImageList.Images.SetKeyName(0, "Open_Root_16.gif");
            // 
            // FileChooser
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(692, 491);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.insertContextMenuButton);
            this.Controls.Add(this.navigationComboBox);
            this.Controls.Add(this.insertButton);
            this.Controls.Add(this.ftypeComboBox);
            this.Controls.Add(this.ftypeLabel);
            this.Controls.Add(this.fnameLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.fnameTextBox);
            this.Controls.Add(this.lookInLabel);
            this.Controls.Add(this.browsingToolBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "FileChooser";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Attach Files and Folders";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}
