/*
 * Runs a modal dialog for choosing files and folders from a server and handing them back as
 * attachments. The constructor builds the window, registers the toolbar and menu controls, and
 * asks the browser factory for the browsing component that drives the folder tree, file list and
 * navigation. ShowDialog stores a listener for the time the dialog is open, logs in first when
 * needed, and blocks until the window closes. Selection changes, typed file names, activated items
 * and context-menu clicks all go through Can.Distribute, and that decides which insert actions are
 * enabled. Accepted items go to the listener together with the change tracker's current server.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using NORSALIO.Browser.View;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.View.FilesPane;
using NORSALIO.Browser.View.FoldersPane;
using NORSALIO.Browser.View.Utils;
using NORSALIO.Browser.Controller;
using NORSALIO.Browser.ErrorHandler;
using NORSALIO.Browser.View.Toolbar;
using NORSALIO.Common.GUI;
using Container=System.ComponentModel.Container;
using NORSALIO.Common;
using NORSALIO.Common.Platform;
using NORSALIO.Common.Utils;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.GUI.Actions;
using NORSALIO.Common.GUI.Actions.ActionControls;
using NORSALIO.WS;
using NORSALIO.Common.GUI.BrowserController;
using NORSALIO.Browser;

namespace NORSALIO.Attachment {

  public partial class FileChooser : Form, IFileChooser {

    /// <summary>
    /// Order matters: the controls must exist before image lists and filters are bound, and the
    /// registry is built before the factory call because it is passed in. The error handlers read
    /// explorer, so they are customised last.
    /// </summary>
    public FileChooser(ICPRegistry cpRegistry, IModelUpdate model, IBrowserFacadeFactory browserFactory, IHelpUtil helpUtil) {
      this.helpUtil = helpUtil;
      this.cpRegistry = cpRegistry;
      cpChangeTracker = new FileChooserServerChangeTracker(cpRegistry);

      InitializeComponent();
      BindImageLists();
      InitFileExtComboBox();

      IBrowserControlsRegistry registry = ClassifyControls();
      CreateActions();

      FilesPaneControls filesPaneControls = new FilesPaneControls(
        filesList, registry);
      ToolbarControls toolbarControls = new ToolbarControls(
        navigationComboBox, backButton, forthButton);
      FoldersPaneControls foldersPaneControls =
        new FoldersPaneControls(foldersTree);

      explorer = browserFactory.CreateOLBrowser(model, registry,
        filesPaneControls, foldersPaneControls, toolbarControls);
      explorer.ContextMenuNotify.BeforeShowContextMenu += FillContextMenu;
      explorer.FilesPaneView.ItemPostProcessor +=
        new Action<IControlItem>(UpdateItemIcon);
      explorer.FilesPaneView.ItemsActivated += OnItemsActivated;
      explorer.FoldersPaneView.NodePostProcessor +=
        new Action<IControlItem>(UpdateItemIcon);
      explorer.FoldersPaneView.ItemsActivated += OnItemsActivated;
      explorer.SelectionProvider.SelectionChanged += OnSelectionChanged;

      // Both chains get the same changes, so interactive and silent errors treat a changed server
      // or an unreachable root folder in the same way.
      CustomizeErrorHandlers(explorer.Controller.ActiveHandlers, cpRegistry);
      CustomizeErrorHandlers(explorer.Controller.SilentHandlers, cpRegistry);
    }

    private void BindImageLists() {
      BindImageList.To(filesList, contentsIL, contentsILBig);
      BindImageList.To(navigationComboBox, cbxImageList);
      BindImageList.To(foldersTree, tvImageList);
    }

    private void FillContextMenu(ContextMenuArgs args) {
      // The insert item is made the default only when the files pane was clicked and no template
      // item is already the default.
      insertContextMenuItem.DefaultItem = IsDefaultInsert(args);
      args.MenuTemplate.SetItem(BrowserContextMenuItemType.INSERT,
        insertContextMenuItem);
      if (UseInsertAndKeepOpenAction) {
        args.MenuTemplate.SetItem(BrowserContextMenuItemType.INSERT_AND_KEEP_OPEN,
          insertAndKeepOpenContextMenuItem);
      }
      // These menu actions take the right-clicked selection, which is separate from the selection
      // held by the toolbar actions in OnSelectionChanged.
      bool distributable = Can.Distribute(args.Selection.SelectedItems);
      insertMenuAction.Arg = args.Selection;
      insertMenuAction.Enabled = distributable;
      insertAndKeepOpenMenuAction.Arg = args.Selection;
      insertAndKeepOpenMenuAction.Enabled = UseInsertAndKeepOpenAction &&
        distributable;
    }

    /// <summary>
    /// Returns true only for the files pane with no existing default item. One default entry
    /// elsewhere, or any other area, gives false.
    /// </summary>
    private static bool IsDefaultInsert(ContextMenuArgs args) {
      if (args.Area == FocusedArea.FILES_PANE) {
        MenuItem[] menuItems = args.MenuTemplate.Items;
        foreach (MenuItem item in menuItems) {
          if (item.DefaultItem) {
            return false;
          }
        }

        return true;
      }
      return false;
    }

    private void CustomizeErrorHandlers(ErrorHandlersChain handlers, ICPRegistry conParamsRegistry) {
      // When a server-changed error occurs, the handler gets the replacement server from the
      // registry.
      handlers.FindHandler<ServerChangedErrorHandler>().NewServerObtainer =
        conParamsRegistry.GetActualServer;
      // The root-folder handler goes to the front of the chain, ahead of the handlers already
      // there.
      handlers.PushFront(new ErrorHandler.RootFolderInaccessibleHandler(
          explorer.Model, explorer.FoldersPaneView, explorer.Browser));
    }

    private BrowserControlsRegistry ClassifyControls() {
      BrowserControlsRegistry registry = new BrowserControlsRegistry();
      registry.ClassifyControl(BrowserActions.NAVIGATE_BACK,
        new ToolBarBtnActionControl(backButton));
      // The back and forward buttons are drop-down buttons, so each needs a menu object for the
      // browser to fill.
      backButton.DropDownMenu = new ContextMenu();
      registry.ClassifyControl(BrowserActions.NAVIGATE_FORWARD,
        new ToolBarBtnActionControl(forthButton));
      forthButton.DropDownMenu = new ContextMenu();
      registry.ClassifyControl(BrowserActions.NAVIGATE_UP,
        new ToolBarBtnActionControl(upButton));
      registry.ClassifyControl(BrowserActions.REFRESH,
        new ToolBarBtnActionControl(refreshButton));

      registry.ClassifyControl(BrowserActions.SWITCH_FILES_PANE_VIEW,
        new ToolBarBtnActionControl(viewModeButton));
      registry.ClassifyControl(BrowserActions.FILES_PANE_VIEW_DETAILS,
        new MenuActionControl(viewModeDetailsMenuItem));
      registry.ClassifyControl(BrowserActions.FILES_PANE_VIEW_ICONS,
        new MenuActionControl(viewModeIconsMenuItem));
      registry.ClassifyControl(BrowserActions.FILES_PANE_VIEW_LIST,
        new MenuActionControl(viewModeListMenuItem));

      return registry;
    }

    /// <summary>
    /// The listener is set only while the modal call runs; the finally block clears it even if
    /// login or display throws.
    /// </summary>
    public void ShowDialog(IServerKey server,
      BinaryAction<System.Collections.Generic.List<IAttachment>, IServerKey> attachmentsListener) {

      try {
        this.AddAttachments = attachmentsListener;
        // A login is made when the controller is logged out or the tracker reports that the server
        // needs a new login. The tracker is told only in the login callback. Otherwise the folder
        // tree restores its saved expansion state.
        if (NeedLogin(server)) {
          explorer.Controller.Login(server, (NavigateArgs args) =>
            cpChangeTracker.LoggedIn(server));
        } else {
          explorer.FoldersPaneView.RestoreExpandedFolders();
        }
        // The form's own modal ShowDialog blocks here until the window closes.
        this.ShowDialog();
      } finally {
        this.AddAttachments = null;
      }
    }

    public void UnbindFromServer() {
      // If the current key is not the default key but is equal to the server the registry resolves
      // for the default key, the controller switches to the default server. In every other case it
      // logs out.
      if (!explorer.Controller.CurrentServer.IsDefault &&
          explorer.Controller.CurrentServer.Equals(cpRegistry
            .GetActualServer(ServerKeys.Default))) {
        explorer.Controller.SwitchToDefaultServer(cpRegistry);
      } else {
        explorer.Controller.Logout();
      }
    }

    public void BindToServer() {
      // This is the reverse of UnbindFromServer. It switches to the real server only when the
      // current key is the default one and it resolves to the server the tracker holds.
      if(cpRegistry.GetActualServer(explorer.Controller.CurrentServer)
            .Equals(cpChangeTracker.CurrentServer) && 
          explorer.Controller.CurrentServer.IsDefault) {
        explorer.Controller.SwitchToRealServer(cpRegistry);
      }
    }

    /// <summary>
    /// Setting this shows or hides the small drop-down button and resizes Insert to match.
    /// </summary>
    public bool UseInsertAndKeepOpenAction {
      get { return useInsertAndKeepOpenAction; }
      set {
        useInsertAndKeepOpenAction = value;
        insertContextMenuButton.Visible = useInsertAndKeepOpenAction;
        AdjustInsertButtonSize();
      }
    }

    private void AdjustInsertButtonSize() {
      // The drop-down button is 16 wide at x 666. At 72 wide, Insert (x 594) ends at 666, next to
      // it. At 88 wide it ends at 682, the same right edge and width as Cancel.
      insertButton.Width = useInsertAndKeepOpenAction ? 72 : 88;
    }

    private void OnSelectionChanged(Selection selection) {
      insertAction.Arg = selection;
      insertAndKeepOpenAction.Arg = selection;
      bool distributable = Can.Distribute(selection.SelectedItems);
      insertAction.Enabled = distributable;
      // The drop-down button follows the same rule as Insert, so the keep-open choice cannot be
      // opened for a selection that cannot be distributed.
      insertContextMenuButton.Enabled = distributable;
      insertAndKeepOpenAction.Enabled = distributable;
    }

    private void OnChangeAttachmentName(object sender, EventArgs e) {
      ChangeSelectionByAttachmentName(fnameTextBox.Text);
    }

    private void OnEnterInAttachmentName(object sender, EventArgs e) {
      string attachmentName = fnameTextBox.Text;
      // On focus, a non-empty name already in the box is matched again against the current folder.
      if (!Common.CollectionUtils.Is.NullOrEmpty(attachmentName))
        ChangeSelectionByAttachmentName(attachmentName);
    }

    /// <summary>
    /// Compares names without regard to case, so "Report.PDF" matches an entry named "report.pdf".
    /// Only the first match is selected. If nothing matches, or the folder has no children list,
    /// the selection is empty and the insert actions are disabled.
    /// </summary>
    private void ChangeSelectionByAttachmentName(string attachmentName) {
      IFolder currentFolder = explorer.Model.CurrentFolder;
      System.Collections.Generic.List<IModelEntry> selectionList =
        new System.Collections.Generic.List<IModelEntry>();
      System.Collections.Generic.IList<IModelEntry> currentFolderChildren =
        explorer.Model.GetChildren(currentFolder);
      if (currentFolderChildren != null) {
        System.Collections.Generic.List<IModelEntry> listOfChildren =
          new System.Collections.Generic.List<IModelEntry>(currentFolderChildren);
        int indexOfSelected = listOfChildren.FindIndex(entry =>
          entry.Name.ToLower().Equals(attachmentName.ToLower()));
        if (indexOfSelected >= 0) {
          selectionList.Add(currentFolderChildren[indexOfSelected]);
        }
      }
      OnSelectionChanged(new Selection(currentFolder, selectionList));
    }

    private void OnItemsActivated(System.Collections.Generic.IList<IModelEntry> items) {
      // A double-click or Enter on items inserts them and closes only if all of them can be
      // distributed; otherwise nothing happens.
      bool distributable = Can.Distribute(items);
      if(distributable) {
        NotifyAttachmentsSelected(items);
        CloseDialog();
      }
    }

    private void Insert(Selection selection) {
      NotifyAttachmentsSelected(selection.SelectedItems);
      CloseDialog();
    }

    private void CloseDialog() {
      filesList.Focus();
      // Clearing the text raises TextChanged, which reruns name matching with an empty string
      // before the form closes.
      fnameTextBox.Text = "";
      Close();
    }

    /// <summary>
    /// The dialog stays open, so several batches can be sent to the listener in one session.
    /// </summary>
    private void InsertAndKeepOpen(Selection selection) {
      NotifyAttachmentsSelected(selection.SelectedItems);
    }

    private bool NeedLogin(IServerKey server) {
      return explorer.Controller.IsLoggedOut
        || cpChangeTracker.NeedRelogin(server);
    }

    private void InitFileExtComboBox() {
      FileChooserHelper.AddFilters(ftypeComboBox);
      // SelectionChangeCommitted is raised for user choices only, so setting index 0 here does not
      // call FilterChanged.
      ftypeComboBox.SelectedIndex = 0;
      ftypeComboBox.SelectionChangeCommitted += this.FilterChanged;
    }

    /// <summary>
    /// This runs for every item shown in either pane and marks the ones that cannot be distributed.
    /// </summary>
    private static void UpdateItemIcon(IControlItem item) {
      if(!Can.Distribute(item.ModelEntry)) {
        ViewHelper.MarkNonDistributable(item);
      }
    }

    private void OnCancel(object sender, EventArgs e) {
      this.Close();
    }

    private void NotifyAttachmentsSelected(
      System.Collections.Generic.IList<IModelEntry> items) {
      // Each batch is sent with the tracker's current server, not with the server key passed to
      // ShowDialog.
      AddAttachments(AttachmentsCreator.Create(items),
        cpChangeTracker.CurrentServer);
    }

    /// <summary>
    /// KeyPreview is on, so keys released in any child control reach this handler and go to the
    /// controller's shortcut handling.
    /// </summary>
    private void OnKeyUp(object sender, KeyEventArgs e) {
      ((IShortcutListener)explorer.Controller).AcceptShortcut(e);
    }

    private void OnKeyDownInFilename(object sender, KeyEventArgs e) {
      if (e.KeyCode == System.Windows.Forms.Keys.Return) {
        // Return runs whatever selection insertAction holds, usually the one set by typing the
        // name.
        insertAction.Execute();
      }
    }

    private void FilterChanged(object sender, EventArgs e) {
      RegExFilesFilter filter = (RegExFilesFilter)ftypeComboBox.SelectedItem;
      // The lambda captures the filter chosen at this moment; a later choice replaces the whole
      // delegate.
      explorer.FilesPaneView.ContentsFilter = o => filter.Filter(o);
    }

    private void OnInsertContextMenuButton(object sender, EventArgs e) {
      // The menu opens just below the button, at its height in client coordinates.
      ContextMnuUtil.ShowPopupMenu(
          new System.Drawing.Point(0, insertContextMenuButton.Height),
          insertContextMenuButton.Handle, insertContextMenu);
      // A radio button in button style stays pressed after a click, so it is unchecked again.
      insertContextMenuButton.Checked = false;
    }

    private void DoDispose() {
      // Removes the handlers attached in the constructor before the browser is disposed.
      explorer.ContextMenuNotify.BeforeShowContextMenu -= FillContextMenu;
      explorer.FilesPaneView.ItemPostProcessor -=
        new Action<IControlItem>(UpdateItemIcon);
      explorer.FoldersPaneView.NodePostProcessor -=
        new Action<IControlItem>(UpdateItemIcon);
      explorer.SelectionProvider.SelectionChanged -= OnSelectionChanged;
      ((IDisposable)explorer).Dispose();
    }

    protected override void Dispose(bool disposing) {
      // Only an explicit dispose unhooks and disposes the browser; the finalizer must not touch
      // other managed objects.
      if(disposing) {
        DoDispose();
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// The designer sets KeyPreview, CancelButton and the event hookups that the handlers above
    /// depend on.
    /// </summary>
    private void InitializeComponent() {
      components = new Container();
      System.ComponentModel.ComponentResourceManager resources =
        new System.ComponentModel.ComponentResourceManager(typeof(FileChooser));
      this.browsingToolBar = new ToolBar();
      this.backButton = new ToolBarButton();
      this.forthButton = new ToolBarButton();
      this.upButton = new ToolBarButton();
      this.refreshButton = new ToolBarButton();
      this.viewModeButton = new ToolBarButton();
      this.viewModesContextMenu = new ContextMenu();
      this.viewModeIconsMenuItem = new MenuItem();
      this.viewModeListMenuItem = new MenuItem();
      this.viewModeDetailsMenuItem = new MenuItem();
      this.separator = new ToolBarButton();
      this.helpButton = new ToolBarButton();
      this.toolbarImageList = new ImageList(this.components);
      this.lookInLabel = new System.Windows.Forms.Label();
      this.contentsILBig = new System.Windows.Forms.ImageList(this.components);
      this.contentsIL = new System.Windows.Forms.ImageList(this.components);
      this.cbxImageList = new System.Windows.Forms.ImageList(this.components);
      this.tvImageList = new System.Windows.Forms.ImageList(this.components);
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
      this.foldersTree = new DoubleBufferedTreeView();
      this.filesList = new DoubleBufferedListView();
      this.filesPaneLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.filesPaneLayoutPanel.SuspendLayout();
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
      this.helpButton.ToolTipText = "View Thru Help";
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
      this.toolbarImageList.Images.SetKeyName(7, "help_icon copy.gif");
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
      // cbxImageList
      // 
      this.cbxImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
      this.cbxImageList.ImageSize = new System.Drawing.Size(16, 16);
      this.cbxImageList.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // tvImageList
      // 
      this.tvImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
      this.tvImageList.ImageSize = new System.Drawing.Size(16, 16);
      this.tvImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("tvImageList.ImageStream")));
      this.tvImageList.TransparentColor = System.Drawing.Color.Transparent;
      this.tvImageList.Images.SetKeyName(0, "Open_Root_16.gif");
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
      this.navigationComboBox.BorderStyle = vbAccelerator.Components.Controls.IconComboBox.DrawingStyle.Flat;
      this.navigationComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.navigationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.navigationComboBox.FormattingEnabled = true;
      this.navigationComboBox.FullRowSelect = true;
      this.navigationComboBox.GridLines = false;
      this.navigationComboBox.HighlightStyle = vbAccelerator.Components.Controls.IconComboBox.DrawingStyle.Flat;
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
      this.splitContainer1.Panel2.Controls.Add(this.filesPaneLayoutPanel);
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
      this.foldersTree.ImageIndex = 0;
      this.foldersTree.SelectedImageIndex = 0;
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
      this.filesList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Clickable;
      this.filesList.HideSelection = false;
      this.filesList.Location = new System.Drawing.Point(0, 0);
      this.filesList.Margin = new System.Windows.Forms.Padding(0);
      this.filesList.Name = "filesList";
      this.filesList.ShowItemToolTips = true;
      this.filesList.Size = new System.Drawing.Size(450, 365);
      this.filesList.TabIndex = 6;
      this.filesList.UseCompatibleStateImageBehavior = false;
      this.filesList.View = System.Windows.Forms.View.List;
      // 
      // filesPaneLayoutPanel
      // 
      this.filesPaneLayoutPanel.ColumnCount = 1;
      this.filesPaneLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.filesPaneLayoutPanel.Controls.Add(this.filesList, 0, 0);
      this.filesPaneLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.filesPaneLayoutPanel.Location = new System.Drawing.Point(0, 0);
      this.filesPaneLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
      this.filesPaneLayoutPanel.Name = "filesPaneLayoutPanel";
      this.filesPaneLayoutPanel.RowCount = 1;
      this.filesPaneLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.filesPaneLayoutPanel.Size = new System.Drawing.Size(450, 365);
      this.filesPaneLayoutPanel.TabIndex = 0;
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
      this.filesPaneLayoutPanel.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    private readonly IHelpUtil helpUtil;
    private readonly ICPRegistry cpRegistry;
    private readonly IBrowserFacade explorer;
    /// <summary>
    /// Non-null only while ShowDialog is running.
    /// </summary>
    private BinaryAction<System.Collections.Generic.List<IAttachment>, IServerKey> AddAttachments;
    private Actions actions;
    private ArgAction<Selection> insertAction;
    private ArgAction<Selection> insertAndKeepOpenAction;
    private ArgAction<Selection> insertMenuAction;
    private ArgAction<Selection> insertAndKeepOpenMenuAction;
    private ArgAction<HelpChapters> openHelpPage;
    /// <summary>
    /// Starts as true to match the designer layout, where Insert is 72 wide and the drop-down
    /// button is shown.
    /// </summary>
    private bool useInsertAndKeepOpenAction = true;
    readonly private MenuItem insertContextMenuItem = new MenuItem("In&sert");
    readonly private MenuItem insertAndKeepOpenContextMenuItem =
      new MenuItem("Insert && &Keep Dialog Open");
    /// <summary>
    /// Holds the server that attachments are reported against, and decides when a new login is
    /// needed.
    /// </summary>
    private readonly FileChooserServerChangeTracker cpChangeTracker;

    private System.Windows.Forms.ToolBarButton backButton;
    private System.Windows.Forms.ToolBarButton upButton;
    private System.Windows.Forms.ToolBarButton viewModeButton;
    private System.Windows.Forms.ToolBarButton refreshButton;
    private System.Windows.Forms.ToolBarButton separator;
    private System.Windows.Forms.ToolBarButton helpButton;
    private System.Windows.Forms.Label lookInLabel;
    private System.Windows.Forms.TextBox fnameTextBox;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.Label fnameLabel;
    private System.Windows.Forms.Label ftypeLabel;
    private System.Windows.Forms.ComboBox ftypeComboBox;
    private System.Windows.Forms.ImageList contentsIL;
    private System.Windows.Forms.ImageList cbxImageList;
    private System.Windows.Forms.ImageList tvImageList;
    private System.Windows.Forms.ContextMenu insertContextMenu;
    private System.Windows.Forms.ContextMenu viewModesContextMenu;
    private System.Windows.Forms.MenuItem insertMenuItem;
    private System.Windows.Forms.MenuItem insertAndKeepOpenMenuItem;
    private System.Windows.Forms.ToolBar browsingToolBar;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ImageList toolbarImageList;
    private System.Windows.Forms.Button insertButton;
    private System.Windows.Forms.MenuItem viewModeIconsMenuItem;
    private System.Windows.Forms.MenuItem viewModeListMenuItem;
    private System.Windows.Forms.MenuItem viewModeDetailsMenuItem;
    private System.Windows.Forms.ImageList contentsILBig;
    private System.Windows.Forms.ToolBarButton forthButton;
    private vbAccelerator.Components.Controls.IconComboBox navigationComboBox;
    private System.Windows.Forms.RadioButton insertContextMenuButton;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private DoubleBufferedTreeView foldersTree;
    private DoubleBufferedListView filesList;
    private System.Windows.Forms.TableLayoutPanel filesPaneLayoutPanel;
  }
}
