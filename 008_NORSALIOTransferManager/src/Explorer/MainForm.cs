/*
 * Main Explorer window that lets the user browse and work on a THRU server's folder model. The
 * constructor reads the saved configuration and stores the collaborators it is given. On Load,
 * InitControllers maps every menu item and toolbar button to a browser action key, builds the
 * browser facade through the factory, and attaches the tools, help, file/folder, search, status
 * bar, rename and Sent Thru parts to it. The Locator and FileFolderOpController setters must be
 * called before Load, because InitControllers uses both. Login state reaches the LoggedIn setter
 * from the browser's StateChanged event, and that setter enables or disables the whole UI. Window
 * geometry is tracked on Resize and Move and written back to the configuration in Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NORSALIO.Browser;
using NORSALIO.Browser.Controller;
using NORSALIO.Browser.Extensions;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.View.FilesPane;
using NORSALIO.Browser.View.FoldersPane;
using NORSALIO.Browser.View.Toolbar;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.Actions;
using NORSALIO.Common.Utils;
using NORSALIO.Framework;
using NORSALIO.Platform;
using NORSALIO.TransferManager.Config;
using NORSALIO.TransferManager.Distribution;
using NORSALIO.TransferManager.Distribution.Cache;
using NORSALIO.TransferManager.Explorer.GUIControllers;
using NORSALIO.TransferManager.Explorer.GUIControllers.Operations;
using NORSALIO.TransferManager.Explorer.GUIControllers.Search;
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru;
using NORSALIO.TransferManager.Explorer.GUIControllers.THRUStatusBar;
using NORSALIO.WS;
using vbAccelerator.Components.Controls;
using Path = NORSALIO.Common.Utils.Path;

namespace NORSALIO.TransferManager.Explorer {
    /// <summary>
    /// MainForm is descendent of the <see cref="Form"/>
    /// and is a main GUI of the application.
    /// It provides the functionality for navigating
    /// and manipulating the <see cref="NORSALIO.Browser.Model.IModel"/> structure.
    /// MainForm class operates with and updates itself using data received
    /// from <see cref="IBrowserFacade"/> interface.
    /// </summary>
    public class MainForm : Form, IExplorerMainForm, ITmWindow {
        /// <summary>
        /// Shown in the status bar while logged out, and passed to Title, which wraps it into
        /// TITLE_STRING.
        /// </summary>
        private const string LOGIN_INVITATION = "Please log in";
        /// <summary>
        /// Format used by the Title setter; {0} receives either a folder path or LOGIN_INVITATION,
        /// giving for example "THRU Explorer - Please log in".
        /// </summary>
        private const string TITLE_STRING = "THRU Explorer - {0}";
        /// <summary>
        /// Shown by LoginComplete only when the login callback reports failure.
        /// </summary>
        private const string LOGIN_FAILED = "You must log in to a THRU server to work with THRU Explorer.\n"+
        "Please contact your administrator for more information.";

        // Actions
        private Actions actions;
        /// <summary>
        /// DoLogin disables this action while a login runs. LoginComplete re-enables it only after
        /// a failure. The LoggedIn setter makes it the inverse of the login state.
        /// </summary>
        private IAction loginAction;
        private IAction switchFoldersPaneAction;
        private IAction exitAction;

        // Login state
        private bool loggedIn;
        /// <summary>
        /// True from the start of DoLogin until LoginComplete ends. It stops a second login from
        /// starting, and it makes WndProc hold back WM_CLOSE.
        /// </summary>
        private bool loggingIn = false;
        /// <summary>
        /// Set by WndProc when WM_CLOSE arrives while loggingIn is true. DoLogin reads it and calls
        /// Close.
        /// </summary>
        private bool closeHappened = false;

        // Parameters for saving state
        private int windowWidth;
        private int windowHeight;
        private int windowLeft;
        private int windowTop;
        private bool windowWasMaximized = false;

        private Timer toolTipTimer = new Timer();

        #region constructor and ctors callback methods
        /// <summary>
        /// Subscribed in the constructor and unsubscribed in DoDispose.
        /// </summary>
        private ICPChangeListener changeListener;
        /// <summary>
        /// Receives this form and the browser facade in InitControllers. Its Controller performs
        /// the login, and DoDispose disposes it after the other controllers.
        /// </summary>
        IExplorerMediatorInit explorer;
        /// <summary>
        /// Creates new MainForm object
        /// </summary>
        public MainForm(
            IToolsController toolsController, 
            IHelpContoller helpController,
            ITMWritableConfigurationModel config,
            ICPChangeListener changeListener,
            IStatusBarController statusBarController,
            IBrowserFacadeFactory browserFactory,
            IModelUpdate model,
            IExplorerMediatorInit explorerMediator,
            IDragNDropHandler dropHandler,
            IRenamerFactory renamerFactory) {

            //
            // Do not oexecute any code before this line
            //
            InitializeComponent();
            // Runs right after InitializeComponent because it needs the designer-created list
            // view, combo box and image lists. ApplyConfiguration is given the config argument
            // directly because the config field is not assigned until further down.
            BindImageLists();
            // Only view mode, size and pane settings are applied here. Top, Left, Height and the
            // maximized state are applied in OnLoad, after the controllers exist.
            ApplyConfiguration(config);

            this.toolsController = toolsController;
            this.helpController = helpController;
            this.statusBarController = statusBarController;
            this.browserFactory = browserFactory;
            this.model = model;
            this.dropHandler = dropHandler;
            this.renamerFactory = renamerFactory;
            this.config = config;
            this.changeListener = changeListener;
            this.explorer = explorerMediator;
            // CreateActions fills this collection. The LoggedIn setter switches all of its actions
            // together through EnableActions, and HandleKeyUp forwards shortcuts to it.
            this.actions = new Actions();
            
            // When the default connection parameters change their login data, OnDefaultCPChange
            // logs in again.
            this.changeListener.DefaultCPChanged += OnDefaultCPChange;
        }
        
        /// <summary>
        /// Sets the <see cref="IFileFolderOperationsController"/>.
        /// </summary>
        public IFileFolderOperationsController FileFolderOpController {
            // Must be set before Load. InitControllers calls Init on it and adds it to the context
            // menu and data-loaded hooks, and DoDispose disposes it.
            set { fileFolderOpController = value; }
        }

        /// <summary>
        /// Gives the browser extensions (the Sent Thru folder) and what their views need.
        /// </summary>
        public IServiceLocator Locator {
            // Must be set before Load. InitControllers resolves SentThruFolderController and
            // SentThruScheduler from it, and ShowFolderControl later resolves UserMessage and
            // DistributionCacheController.
            set { locator = value; }
        }

       
        #endregion


        #region THRU actions
        /// <summary>
        /// Creates the three actions this form handles itself. Login and folders-pane use controls
        /// that ClassifyActionControls already put in the registry, so this must run after it. Exit
        /// gets its own menu control and an Alt+X shortcut.
        /// </summary>
        private void CreateActions(IBrowserControlsRegistry controls) {
            loginAction = new SimpleAction(DoLogin);
            loginAction.AddControls(controls.GetControlsForAction(BrowserActions.LOGIN));
            actions.AddAction(loginAction);

            // In WinForms, Close sends WM_CLOSE through WndProc, so exiting during a login is held
            // back in the same way as the window's close box.
            exitAction = new SimpleAction(Close);
            exitAction.AddShortcut(new KeyStroke("Alt + X"));
            exitAction.AddControl(new MenuActionControl(exitMenuItem));
            actions.AddAction(exitAction);

            switchFoldersPaneAction = new SimpleAction(SwitchFoldersPane);
            switchFoldersPaneAction.AddControls(
                controls.GetControlsForAction(BrowserActions.SHOW_FOLDERS_PANE)
                );
            // Adding each action to the collection is what lets EnableActions and shortcut
            // dispatch reach it.
            actions.AddAction(switchFoldersPaneAction);
        }
        #endregion


        #region controller init methods
        /// <summary>
        /// Filled at the end of InitControllers. It stays null until Load has run, and HandleKeyUp
        /// iterates over it.
        /// </summary>
        private List<IShortcutListener> shortcutListeners;
        private IFileFolderOperationsController fileFolderOpController;
        private IToolsController toolsController;
        private IHelpContoller helpController;
        private IStatusBarController statusBarController;
        private IBrowserFacadeFactory browserFactory;
        private IModelUpdate model;
        private IDragNDropHandler dropHandler;
        private IRenamerFactory renamerFactory;
        private ToolTip toolTip;
        private ISearchController searchController;
        private IServiceLocator locator;
        private ISentThruFolderController sentThruController;
        private BrowserExtensionsManager extensions;
        /// <summary>
        /// Created lazily the first time the current folder is a SentThruFolder, and reused after
        /// that.
        /// </summary>
        private IDistributionFolderControl sentThruFolder;

        /// <summary>
        /// Builds the browser on the form's controls and joins the controllers to it. Runs on
        /// Load, after the context has set FileFolderOpController.
        /// </summary>
        private void InitControllers() {
            // The registry maps action keys to UI controls. ClassifyActionControls and
            // SetupUploadMenu must fill it before CreateActions and the browser factory read from
            // it.
            BrowserControlsRegistry controls = new BrowserControlsRegistry();
            ClassifyActionControls(controls);
            SetupUploadMenu(controls);
            CreateActions(controls);

            // The browser is built on the form's own list view, folder tree, folder combo box and
            // back/forward buttons, so these controls become its views.
            IBrowserFacade browser = browserFactory.CreateTMBrowser(model, dropHandler, controls,
                new FilesPaneControls(listView, controls),
                new FoldersPaneControls(foldersPane.FoldersTreeView),
                new ToolbarControls(folderComboBox, backButton, forthButton));
            // The mediator must hold both the form and the facade before any login, because
            // DoLogin goes through explorer.Controller.
            explorer.MainForm = this;
            explorer.BrowserFacade = browser;

            // Each controller takes the controls it drives from the same registry, so one control
            // can be shared between an action and its menu or button.
            toolsController.Init(controls);
            helpController.Init(controls);
            fileFolderOpController.Init(controls);
            searchController = new SearchController(browser,
                new SearchControls(searchBox, searchButton, searchPanel, searchPanel.Progress));
            statusBarController.Init(StatusBar);

            // Both handlers run each time before a context menu opens. As with any multicast
            // event, they run in the order they were subscribed.
            browser.ContextMenuNotify.BeforeShowContextMenu += fileFolderOpController.FillContextMenu;
            browser.ContextMenuNotify.BeforeShowContextMenu += searchController.FillContextMenu;
            // Tools and help register only for the first data load. File/folder operations and
            // search register for every data load, so they can update after each folder change.
            BrowserActionsPolicy policy = browser.Controller.ActionsPolicy;
            policy.RegFirstDataLoadedActions(toolsController);
            policy.RegFirstDataLoadedActions(helpController);
            policy.RegDataLoadedActions(fileFolderOpController);
            policy.RegDataLoadedActions(searchController);

            // Each pane gets its own renamer, bound to that pane's Rename and to its before and
            // after rename events, so file and folder renames are handled separately.
            IRenamer filesRenamer = renamerFactory.CreateRenamer();
            filesRenamer.RenameAction = browser.FilesPaneView.Rename;
            browser.FilesPaneView.BeforeRename += filesRenamer.OnBeforeRename;
            browser.FilesPaneView.AfterRename += filesRenamer.OnAfterRename;
            IRenamer foldersRenamer = renamerFactory.CreateRenamer();
            foldersRenamer.RenameAction = browser.FoldersPaneView.Rename;
            browser.FoldersPaneView.BeforeRename += foldersRenamer.OnBeforeRename;
            browser.FoldersPaneView.AfterRename += foldersRenamer.OnAfterRename;

            sentThruController = locator.GetObject<ISentThruFolderController>("SentThruFolderController");
            // The Sent Thru scheduler is started once here, during Load.
            locator.GetObject<IScheduler>("SentThruScheduler").Start();
            extensions = new BrowserExtensionsManager(browser, controls);
            extensions.RegisterExtension(sentThruController);

            // HandleKeyUp gives every key-up to all three listeners, in this order: local actions,
            // browser policy, then extensions.
            shortcutListeners = new List<IShortcutListener> { actions, policy, extensions };

            browser.Controller.StateChanged += OnBrowserStateChanged;
            model.CurrentFolderChanged += OnCurrentFolderChanged;
            model.AfterDataUpdate += OnFolderUpdate;
            // Puts the UI into the logged-out state (controls disabled, invitation title) until
            // StateChanged reports LOGGED_IN.
            LoggedIn = false;
        }

        /// <summary>
        /// Adds two items under the Tools &gt; Upload menu at runtime. It files them under the same
        /// keys as the designer-made items in the toolbar's upload drop-down, so each upload action
        /// drives both copies.
        /// </summary>
        private void SetupUploadMenu(IBrowserControlsRegistry controls) {
            MenuItem uploadFilesMenu = new MenuItem("F&iles to this Folder...");
            uploadMenuItem.MenuItems.Add(uploadFilesMenu);
            controls.ClassifyControl(BrowserActions.UPLOAD_FILES, new MenuActionControl(uploadFilesMenu));

            MenuItem uploadFoldersMenu = new MenuItem("&Folders to this Folder...");
            uploadMenuItem.MenuItems.Add(uploadFoldersMenu);
            controls.ClassifyControl(BrowserActions.UPLOAD_FOLDERS, new MenuActionControl(uploadFoldersMenu));
        }
        #endregion

        #region action handlers
        /// <summary>
        /// Executes View->Foders menu command, 
        /// turning foldersPanel on/off
        /// </summary>
        private void SwitchFoldersPane() {
            // The FoldersPaneVisible setter keeps the panel, the splitter, the toolbar toggle and
            // the menu check mark in step.
            FoldersPaneVisible = !FoldersPaneVisible;
        }

        /// <summary>
        /// Updates the login state when the browser connection state changes.
        /// </summary>
        private void OnBrowserStateChanged(BrowserState state) {
            // States other than LOGGED_IN and LOGGED_OUT leave LoggedIn unchanged.
            switch (state) {
                case BrowserState.LOGGED_IN:
                    LoggedIn = true;
                    break;
                case BrowserState.LOGGED_OUT:
                    LoggedIn = false;
                    break;
            }
        }

        /// <summary>
        /// Updates the window title when the current folder changes.
        /// </summary>
        /// <param name="folder"><see cref="IFolder"/> that became current.</param>
        private void OnCurrentFolderChanged(IFolder folder) {
            UpdateTitle();
            // Switches between the files list and the Sent Thru control on every folder change,
            // not only when entering Sent Thru.
            ShowFolderControl(folder is SentThruFolder);
        }

        /// <summary>
        /// The Sent Thru folder shows its own control in place of the files list; the control is
        /// built when the folder is first opened.
        /// </summary>
        private void ShowFolderControl(bool sentThru) {
            // Built only once. It is added to mainPanel and brought to front so it sits above the
            // docked list view.
            if (sentThru && sentThruFolder == null) {
                sentThruFolder = new DistributionFolder();
                mainPanel.Controls.Add(sentThruFolder.DisplayingControl);
                sentThruFolder.DisplayingControl.BringToFront();
                sentThruFolder.Init(sentThruController, this, locator.GetObject<IUserMessage>("UserMessage"),
                    locator.GetObject<IDistributionCacheController<ISentDistribution>>("DistributionCacheController"));
            }
            // Once the control exists it is shown only while the Sent Thru folder is current, and
            // the files list is hidden in that case.
            if (sentThruFolder != null) sentThruFolder.DisplayingControl.Visible = sentThru;
            listView.Visible = !sentThru;
        }

        private void OnFolderUpdate(FolderChangeEventArgs args) {
            // The title is refreshed only when the updated children include the current folder,
            // for example when the current folder itself is renamed.
            if(args.Children.Contains(model.CurrentFolder))
                UpdateTitle();
        }

        private void UpdateTitle() {
            // At the root the title is left unchanged, so after login it keeps whatever it showed
            // before.
            if(!model.Root.Equals(model.CurrentFolder)){
                // Collects the names of the folders on the path from the model to the current
                // folder. These are joined with Path.Combine and prefixed with a backslash.
                List<string> path = Path.In(model).To(model.CurrentFolder)
                    .ConvertAll(f => f.Name);
                Title = @"\" + Path.Combine(path.ToArray());
            }
        }
        #endregion


        #region Login/Logout
        private void DoLogin() {
            // Guards against a second login while one is running. The flag is cleared only in
            // LoginComplete.
            if (!loggingIn) {
                loggingIn = true;
                this.Cursor = Cursors.AppStarting;
                loginAction.Enabled = false;
                // Starts an asynchronous login with the default server keys. LoginComplete is the
                // callback that ends it.
                explorer.Controller.Login(ServerKeys.Default, LoginComplete);
            }

            // Requests Close when WndProc has recorded a WM_CLOSE that arrived while loggingIn was
            // true.
            if(closeHappened){
                Close();
            }
        }

        private void LoginComplete(NavigateArgs args){
            this.Cursor = this.DefaultCursor;
            // Re-enabled only when the login failed. On success, the LoggedIn setter, driven by
            // StateChanged, disables the login action.
            loginAction.Enabled = args.Failed;
            if(args.Failed) {
                NORSALIO.Common.Show.Error(LOGIN_FAILED);
            }
            // Cleared last, so a WM_CLOSE that arrives before this point is still held back.
            loggingIn = false;
        }
        #endregion

        #region action controls
        /// <summary>
        /// Several controls can share one action key; enabling or running that action then affects
        /// every control filed under it. For example, SHOW_FOLDERS_PANE covers a menu item, a
        /// toolbar toggle and the folders pane's own close button.
        /// </summary>
        private void ClassifyActionControls(IBrowserControlsRegistry controls) {
            controls.ClassifyControl(BrowserActions.REFRESH, new ToolBarBtnActionControl(refreshButton));
            controls.ClassifyControl(BrowserActions.REFRESH, new MenuActionControl(refreshMenuItem));

            controls.ClassifyControl(BrowserActions.NAVIGATE_UP, new ToolBarBtnActionControl(upButton));
            controls.ClassifyControl(BrowserActions.NAVIGATE_UP, new MenuActionControl(upMenuItem));

            controls.ClassifyControl(BrowserActions.NAVIGATE_FORWARD, new ToolBarBtnActionControl(forthButton));
            controls.ClassifyControl(BrowserActions.NAVIGATE_FORWARD, new MenuActionControl(forthMenuItem));

            controls.ClassifyControl(BrowserActions.NAVIGATE_BACK, new ToolBarBtnActionControl(backButton));
            controls.ClassifyControl(BrowserActions.NAVIGATE_BACK, new MenuActionControl(backMenuItem));

            controls.ClassifyControl(BrowserActions.SWITCH_FILES_PANE_VIEW, new ToolBarBtnActionControl(viewsButton));
            controls.ClassifyControl(BrowserActions.FILES_PANE_VIEW_ICONS, new MenuActionControl(viewIconsMenuItem));
            controls.ClassifyControl(BrowserActions.FILES_PANE_VIEW_ICONS, new MenuActionControl(iconsMenuItem));

            controls.ClassifyControl(BrowserActions.FILES_PANE_VIEW_DETAILS, new MenuActionControl(viewDetailsMenuItem));
            controls.ClassifyControl(BrowserActions.FILES_PANE_VIEW_DETAILS, new MenuActionControl(detailsMenuItem));

            controls.ClassifyControl(BrowserActions.FILES_PANE_VIEW_LIST, new MenuActionControl(viewListMenuItem));
            controls.ClassifyControl(BrowserActions.FILES_PANE_VIEW_LIST, new MenuActionControl(listMenuItem));

            controls.ClassifyControl(BrowserActions.SHOW_FOLDERS_PANE, new MenuActionControl(foldersMenuItem));
            controls.ClassifyControl(BrowserActions.SHOW_FOLDERS_PANE, new ToolBarBtnActionControl(foldersButton));
            controls.ClassifyControl(BrowserActions.SHOW_FOLDERS_PANE, new NSButtonActionControl(foldersPane.CloseButton));

            controls.ClassifyControl(BrowserActions.MOVE, new MenuActionControl(moveMenuItem));
            controls.ClassifyControl(BrowserActions.MOVE, new ToolBarBtnActionControl(moveButton));

            controls.ClassifyControl(BrowserActions.SELECT_ALL, new MenuActionControl(selectAllMenuItem));
            controls.ClassifyControl(BrowserActions.INVERT_SELECTION, new MenuActionControl(invertSelectionMenuItem));

            controls.ClassifyControl(BrowserActions.PROPERTIES, new MenuActionControl(propertiesMenuItem));

            controls.ClassifyControl(BrowserActions.SEND_THRU, new MenuActionControl(sendMenuItem));
            controls.ClassifyControl(BrowserActions.SEND_THRU, new ToolBarBtnActionControl(sendButton));

            controls.ClassifyControl(BrowserActions.UPLOAD_FILES, new MenuActionControl(uploadFilesMenuItem));
            controls.ClassifyControl(BrowserActions.UPLOAD_FOLDERS, new MenuActionControl(uploadFoldersMenuItem));
            // UPLOAD_DEFAULT is tied to the parent Upload menu and to the toolbar drop-down button
            // itself, separately from the files and folders entries.
            controls.ClassifyControl(BrowserActions.UPLOAD_DEFAULT, new MenuActionControl(uploadMenuItem));
            controls.ClassifyControl(BrowserActions.UPLOAD_DEFAULT, new ToolBarBtnActionControl(uploadButton));

            controls.ClassifyControl(BrowserActions.DOWNLOAD, new MenuActionControl(downloadMenuItem));
            controls.ClassifyControl(BrowserActions.DOWNLOAD, new ToolBarBtnActionControl(downloadButton));

            controls.ClassifyControl(BrowserActions.OPTIONS, new MenuActionControl(optionsMenuItem));
            controls.ClassifyControl(BrowserActions.HELP, new MenuActionControl(helpMenuItem));
            controls.ClassifyControl(BrowserActions.HELP_ABOUT, new MenuActionControl(aboutMenuItem));

            controls.ClassifyControl(BrowserActions.LOGIN, new MenuActionControl(loginMenuItem));
            controls.ClassifyControl(BrowserActions.VIEW_TRANSFER_MANAGER, new MenuActionControl(ViewTmMenu));
            controls.ClassifyControl(BrowserActions.CREATE_FOLDER, new MenuActionControl(createFolderMenuItem));
            controls.ClassifyControl(BrowserActions.DELETE, new MenuActionControl(deleteMenuItem));

            controls.ClassifyControl(BrowserActions.ARRANGE_ICONS_BY, new MenuActionControl(arrangeIconsMenuItem));
            controls.ClassifyControl(BrowserActions.ARRANGE_ICONS_BY_NAME, new MenuActionControl(arrangeByNameMenuItem));
            controls.ClassifyControl(BrowserActions.ARRANGE_ICONS_BY_SIZE, new MenuActionControl(arrangeBySizeMenuItem));
            controls.ClassifyControl(BrowserActions.ARRANGE_ICONS_BY_TYPE, new MenuActionControl(arrangeByTypeMenuItem));
            controls.ClassifyControl(BrowserActions.ARRANGE_ICONS_BY_CREATED_DATE, new MenuActionControl(arrangeByCreatedMenuItem));
            controls.ClassifyControl(BrowserActions.ARRANGE_ICONS_BY_MODIFIED_DATE, new MenuActionControl(arrangeByModifiedMenuItem));
        }
        #endregion

        #region Configuration
        private ITMWritableConfigurationModel config;
        /// <summary>
        /// Takes the read-only configuration interface, because it only reads the stored settings.
        /// </summary>
        private void ApplyConfiguration(ITMConfigurationModel configModel) {
            listView.View = configModel.ExplorerViewMode;
            Width = configModel.ExplorerWindowWidth;
            Height = configModel.ExplorerWindowHeight;
            foldersPanel.Width = configModel.ExplorerFoldersPaneWidth;
            FoldersPaneVisible = configModel.ExplorerFoldersPaneVisible;
        }

        /// <summary>
        /// Saves the size from the tracked window fields rather than from Width and Height, so a
        /// maximized window stores its restored size. Negative positions are clamped, for example
        /// windowLeft -8 is saved as 0.
        /// </summary>
        private void SaveConfiguration() {
            config.ExplorerFoldersPaneVisible = foldersPanel.Visible;
            config.ExplorerFoldersPaneWidth = foldersPanel.Width;
            config.ExplorerWindowHeight = windowHeight;
            config.ExplorerWindowWidth = windowWidth;
            config.ExplorerWindowTop = windowTop > 0 ? windowTop : 0;
            config.ExplorerWindowLeft = windowLeft > 0 ? windowLeft : 0;
            config.ExplorerWindowMaximized = windowWasMaximized;
            config.ExplorerViewMode = listView.View;
            // Commits the values set above; they are assigned one by one before this call.
            config.ApplyChanges();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or Sets <see cref="loggedIn"/> indicating if we are
        /// connected to THRU server or work in offline mode.
        /// </summary>
        public bool LoggedIn {
            get {
                return loggedIn; 
            }
            // Enables or disables all browsing controls at once, and the actions through
            // EnableActions.
            set {
                loggedIn = value;

                listView.Enabled = loggedIn;
                foldersPanel.Enabled = loggedIn;
                folderComboBox.Enabled = loggedIn;
                // Every toolbar button is switched individually as well as the toolbar itself.
                foreach (ToolBarButton tbb in mainToolBar.Buttons) tbb.Enabled = loggedIn;
                mainToolBar.Enabled = loggedIn;
                actions.EnableActions(loggedIn);
                refreshMenuItem.Enabled = loggedIn;
                goToMenuItem.Enabled = loggedIn;
                // Assigned after EnableActions so the login action ends up as the opposite of the
                // login state. The File menu and Exit are then forced on, so the user can always
                // log in or quit.
                loginAction.Enabled = !loggedIn;
                FileMenuItem.Enabled = true;
                exitAction.Enabled = true;
                propertiesMenuItem.Enabled = loggedIn;

                // When logged out, the list and the folder combo box are emptied, and both the
                // status text and the title show the invitation.
                if (!loggedIn) {
                    statusBarPanel1.Text = LOGIN_INVITATION;
                    Title = LOGIN_INVITATION;
                    listView.Items.Clear();
                    folderComboBox.Items.Clear();
                }
            }
        }

        /// <summary>
        /// Sets title of MainWindow at runtime.
        /// </summary>
        public string Title { 
            set { 
                // For example, the value "\Docs" becomes "THRU Explorer - \Docs".
                this.Text = string.Format(TITLE_STRING, value); 
            } 
        }

        /// <summary>
        /// Mirrors the panel's visibility and copies each change to the splitter, the toolbar
        /// toggle and the menu check mark.
        /// </summary>
        private bool FoldersPaneVisible {
            get  {
                return foldersPanel.Visible;
            } 
            set { 
                foldersPanel.Visible = value;
                splitter1.Visible = value;
                foldersButton.Pushed = value;
                foldersMenuItem.Checked = value;
            } 
        }


        /// <summary>
        /// Because the designer sets KeyPreview, key-ups from child controls also reach this
        /// handler. Before Load, shortcutListeners is still null.
        /// </summary>
        private void HandleKeyUp(object sender, KeyEventArgs e) {
            shortcutListeners.ForEach(delegate(IShortcutListener listener) {
                listener.AcceptShortcut(e);
            });
        }
        #endregion

        #region event handlers
        /// <summary>
        /// InitControllers must run first because later steps need the actions. Position and state
        /// are applied next, and login is started last.
        /// </summary>
        private void OnLoad(object sender, EventArgs e) {
            InitControllers();
            // Width was applied in the constructor; Height is set again here before it is used to
            // clamp Top.
            Height = config.ExplorerWindowHeight;
            int right = SystemInformation.WorkingArea.Right;
            int bottom = SystemInformation.WorkingArea.Bottom;
            // Keeps the window inside the working area. For example, with bottom 1040, Height 600
            // and a saved top of 500, 1100 exceeds 1040, so Top becomes 440.
            if (config.ExplorerWindowTop + Height > bottom)
            {
                Top = bottom - Height;
            }
            else
            {
                Top = config.ExplorerWindowTop;
            }


            // The same clamp is applied horizontally, using Width and the working area's right
            // edge.
            if (config.ExplorerWindowLeft + Width > right)
            {
                Left = right - Width;
            }
            else
            {
                Left = config.ExplorerWindowLeft;
            }
            WindowState = config.ExplorerWindowMaximized? FormWindowState.Maximized:FormWindowState.Normal;
            // Login is queued through Call.Using(this).Async instead of being called inline from
            // the Load handler.
            Call.Using(this).Async(DoLogin);
        }

        /// <summary>
        /// Handles both Resize and Move. Only Normal-state bounds are recorded. Minimized changes
        /// nothing, and Maximized only sets the flag.
        /// </summary>
        private void OnLayoutChanged(object sender, EventArgs e) {
            switch (WindowState) {
                case FormWindowState.Normal:
                    windowWidth = Width;
                    windowHeight = Height;
                    windowLeft = Left;
                    windowTop = Top;
                    windowWasMaximized = false;
                    break;
                case FormWindowState.Maximized:
                    windowWasMaximized = true;
                    break;
            }
        }

        /// <summary>
        /// WM_CLOSE arriving during a login is swallowed and recorded in closeHappened. All other
        /// messages go to the base form.
        /// </summary>
        protected override void WndProc(ref Message m) {
            // 16 = 0x0010 = WM_CLOSE
            if (m.Msg == 16 && loggingIn) {
                closeHappened = true;
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Logs in again only when the new parameters differ from the old ones in their login data.
        /// Other parameter changes are ignored.
        /// </summary>
        private void OnDefaultCPChange(IConnectionParameters newParams, IConnectionParameters oldParams) {
            if(newParams.LoginDataChanged(oldParams)){
                Call.Using(this).Method(DoLogin);
            }
        } 
        #endregion

        #region IExplorerMainForm Members
        /// <summary>
        /// Raises MainForm to focus, brings on top desktop stacking order,
        /// activates windows and makes it currently active window.
        /// </summary>
        public void ShowErrorOnTop(string errorDescription) {
            // Restores and raises the window before showing the error, so the message appears
            // above the Explorer window.
            FormUtils.Show(this);
            Win32.SetForegroundWindow(Handle);
            NORSALIO.Common.Show.Error(errorDescription);
        }
        #endregion

        #region ITmWindow members
        /// <summary>
        /// Shows TM Explorer window
        /// </summary>
        /// <param name="showParams">Does nothing, for compatibilty
        /// with <see cref="ITmWindow"/> interface only.</param>
        public new void Show(TmStartupParams showParams) {
            // Hides Form.Show so the window can be opened through ITmWindow. The parameters are
            // ignored.
            Show();
        }
        #endregion

        #region Image Lists
        /// <summary>
        /// Attaches the small and large file icon lists to the list view, and the icon list to the
        /// folder combo box.
        /// </summary>
        private void BindImageLists() {
            BindImageList.To(listView, smallFileIcons, largeFileIcons);
            BindImageList.To(folderComboBox, cbxIcons);
        }
        #endregion

        #region Disposing
        /// <summary>
        /// DoDispose runs on every call, whatever the value of disposing, and before the designer
        /// components are disposed.
        /// </summary>
        protected override void Dispose(bool disposing) {
            DoDispose();
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Configuration is saved first, while the controls still hold their values. The event
        /// subscription is removed and the controllers are disposed, with the explorer mediator
        /// disposed last.
        /// </summary>
        private void DoDispose() {
            SaveConfiguration();

            changeListener.DefaultCPChanged -= OnDefaultCPChange;
            statusBarController.Dispose();
            fileFolderOpController.Dispose();
            searchController.Dispose();
            extensions.Dispose();

            explorer.Dispose();
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Holds the designer components that Dispose releases when disposing is true.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
            this.FileMenuItem = new System.Windows.Forms.MenuItem();
            this.loginMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.propertiesMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.createFolderMenuItem = new System.Windows.Forms.MenuItem();
            this.deleteMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.exitMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.moveMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.selectAllMenuItem = new System.Windows.Forms.MenuItem();
            this.invertSelectionMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem12 = new System.Windows.Forms.MenuItem();
            this.foldersMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem14 = new System.Windows.Forms.MenuItem();
            this.iconsMenuItem = new System.Windows.Forms.MenuItem();
            this.listMenuItem = new System.Windows.Forms.MenuItem();
            this.detailsMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem18 = new System.Windows.Forms.MenuItem();
            this.menuItem31 = new System.Windows.Forms.MenuItem();
            this.goToMenuItem = new System.Windows.Forms.MenuItem();
            this.backMenuItem = new System.Windows.Forms.MenuItem();
            this.forthMenuItem = new System.Windows.Forms.MenuItem();
            this.upMenuItem = new System.Windows.Forms.MenuItem();
            this.refreshMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem24 = new System.Windows.Forms.MenuItem();
            this.sendMenuItem = new System.Windows.Forms.MenuItem();
            this.downloadMenuItem = new System.Windows.Forms.MenuItem();
            this.uploadMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.ViewTmMenu = new System.Windows.Forms.MenuItem();
            this.menuItem28 = new System.Windows.Forms.MenuItem();
            this.optionsMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem30 = new System.Windows.Forms.MenuItem();
            this.helpMenuItem = new System.Windows.Forms.MenuItem();
            this.aboutMenuItem = new System.Windows.Forms.MenuItem();
            this.uploadFilesMenuItem = new System.Windows.Forms.MenuItem();
            this.uploadFoldersMenuItem = new System.Windows.Forms.MenuItem();
            this.mainToolBar = new System.Windows.Forms.ToolBar();
            this.backButton = new System.Windows.Forms.ToolBarButton();
            this.backMenu = new System.Windows.Forms.ContextMenu();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.forthButton = new System.Windows.Forms.ToolBarButton();
            this.forthMenu = new System.Windows.Forms.ContextMenu();
            this.item = new System.Windows.Forms.MenuItem();
            this.upButton = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.refreshButton = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
            this.foldersButton = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
            this.moveButton = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton10 = new System.Windows.Forms.ToolBarButton();
            this.sendButton = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton12 = new System.Windows.Forms.ToolBarButton();
            this.downloadButton = new System.Windows.Forms.ToolBarButton();
            this.uploadButton = new System.Windows.Forms.ToolBarButton();
            this.uploadMenu = new System.Windows.Forms.ContextMenu();
            this.toolBarButton15 = new System.Windows.Forms.ToolBarButton();
            this.viewsButton = new System.Windows.Forms.ToolBarButton();
            this.viewsMenu = new System.Windows.Forms.ContextMenu();
            this.viewIconsMenuItem = new System.Windows.Forms.MenuItem();
            this.viewListMenuItem = new System.Windows.Forms.MenuItem();
            this.viewDetailsMenuItem = new System.Windows.Forms.MenuItem();
            this.toolbarImageList = new System.Windows.Forms.ImageList(this.components);
            this.TopPanel = new System.Windows.Forms.Panel();
            this.searchButton = new System.Windows.Forms.Button();
            this.searchBox = new System.Windows.Forms.ComboBox();
            this.searchLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.folderComboBox = new vbAccelerator.Components.Controls.IconComboBox();
            this.cbxIcons = new System.Windows.Forms.ImageList(this.components);
            this.smallFileIcons = new System.Windows.Forms.ImageList(this.components);
            this.StatusBar = new System.Windows.Forms.StatusBar();
            this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanel3 = new System.Windows.Forms.StatusBarPanel();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.listView = new NORSALIO.Common.GUI.DoubleBufferedListView();
            this.largeFileIcons = new System.Windows.Forms.ImageList(this.components);
            this.searchPanel = new NORSALIO.TransferManager.Explorer.GUIControllers.Search.SearchPanel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.foldersPanel = new System.Windows.Forms.Panel();
            this.foldersPane = new FoldersPane();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.arrangeIconsMenuItem = new System.Windows.Forms.MenuItem();
            this.arrangeByNameMenuItem = new System.Windows.Forms.MenuItem();
            this.arrangeBySizeMenuItem = new System.Windows.Forms.MenuItem();
            this.arrangeByTypeMenuItem = new System.Windows.Forms.MenuItem();
            this.arrangeByModifiedMenuItem = new System.Windows.Forms.MenuItem();
            this.arrangeByCreatedMenuItem = new System.Windows.Forms.MenuItem();
            this.TopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).BeginInit();
            this.mainPanel.SuspendLayout();
            this.foldersPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.FileMenuItem,
            this.menuItem6,
            this.menuItem12,
            this.menuItem24,
            this.menuItem30});
            // 
            // FileMenuItem
            // 
            this.FileMenuItem.Index = 0;
            this.FileMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.loginMenuItem,
            this.menuItem3,
            this.propertiesMenuItem,
            this.menuItem7,
            this.createFolderMenuItem,
            this.deleteMenuItem,
            this.menuItem8,
            this.exitMenuItem});
            this.FileMenuItem.Text = "&File";
            // 
            // loginMenuItem
            // 
            this.loginMenuItem.Index = 0;
            this.loginMenuItem.Text = "&Log in";
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 1;
            this.menuItem3.Text = "-";
            // 
            // propertiesMenuItem
            // 
            this.propertiesMenuItem.Index = 2;
            this.propertiesMenuItem.Text = "&Properties...";
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 3;
            this.menuItem7.Text = "-";
            // 
            // createFolderMenuItem
            // 
            this.createFolderMenuItem.Index = 4;
            this.createFolderMenuItem.Text = "Create &New Folder...";
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Index = 5;
            this.deleteMenuItem.Text = "&Delete";
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 6;
            this.menuItem8.Text = "-";
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Index = 7;
            this.exitMenuItem.Text = "E&xit";
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 1;
            this.menuItem6.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.moveMenuItem,
            this.menuItem9,
            this.selectAllMenuItem,
            this.invertSelectionMenuItem});
            this.menuItem6.Text = "&Edit";
            // 
            // moveMenuItem
            // 
            this.moveMenuItem.Index = 0;
            this.moveMenuItem.Text = "&Move To Folder...";
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 1;
            this.menuItem9.Text = "-";
            // 
            // selectAllMenuItem
            // 
            this.selectAllMenuItem.Index = 2;
            this.selectAllMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
            this.selectAllMenuItem.Text = "Select A&ll";
            // 
            // invertSelectionMenuItem
            // 
            this.invertSelectionMenuItem.Index = 3;
            this.invertSelectionMenuItem.Text = "&Invert Selection";
            // 
            // menuItem12
            // 
            this.menuItem12.Index = 2;
            this.menuItem12.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.foldersMenuItem,
            this.menuItem14,
            this.iconsMenuItem,
            this.listMenuItem,
            this.detailsMenuItem,
            this.menuItem18,
            this.arrangeIconsMenuItem,
            this.menuItem31,
            this.goToMenuItem,
            this.refreshMenuItem});
            this.menuItem12.Text = "&View";
            // 
            // foldersMenuItem
            // 
            this.foldersMenuItem.Checked = true;
            this.foldersMenuItem.Index = 0;
            this.foldersMenuItem.Text = "&Folders";
            // 
            // menuItem14
            // 
            this.menuItem14.Index = 1;
            this.menuItem14.Text = "-";
            // 
            // iconsMenuItem
            // 
            this.iconsMenuItem.Checked = true;
            this.iconsMenuItem.Index = 2;
            this.iconsMenuItem.RadioCheck = true;
            this.iconsMenuItem.Text = "&Icons";
            // 
            // listMenuItem
            // 
            this.listMenuItem.Index = 3;
            this.listMenuItem.RadioCheck = true;
            this.listMenuItem.Text = "&List";
            // 
            // detailsMenuItem
            // 
            this.detailsMenuItem.Index = 4;
            this.detailsMenuItem.RadioCheck = true;
            this.detailsMenuItem.Text = "&Details";
            // 
            // menuItem18
            // 
            this.menuItem18.Index = 5;
            this.menuItem18.Text = "-";
            // 
            // menuItem31
            // 
            this.menuItem31.Index = 7;
            this.menuItem31.Text = "-";
            // 
            // goToMenuItem
            // 
            this.goToMenuItem.Index = 8;
            this.goToMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.backMenuItem,
            this.forthMenuItem,
            this.upMenuItem});
            this.goToMenuItem.Text = "G&o To";
            // 
            // backMenuItem
            // 
            this.backMenuItem.Index = 0;
            this.backMenuItem.Text = "&Back";
            // 
            // forthMenuItem
            // 
            this.forthMenuItem.Index = 1;
            this.forthMenuItem.Text = "&Forward";
            // 
            // upMenuItem
            // 
            this.upMenuItem.Index = 2;
            this.upMenuItem.Text = "&Up One Level";
            // 
            // refreshMenuItem
            // 
            this.refreshMenuItem.Index = 9;
            this.refreshMenuItem.Shortcut = System.Windows.Forms.Shortcut.F5;
            this.refreshMenuItem.Text = "&Refresh";
            // 
            // menuItem24
            // 
            this.menuItem24.Index = 3;
            this.menuItem24.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.sendMenuItem,
            this.downloadMenuItem,
            this.uploadMenuItem,
            this.menuItem4,
            this.ViewTmMenu,
            this.menuItem28,
            this.optionsMenuItem});
            this.menuItem24.Text = "&Tools";
            // 
            // sendMenuItem
            // 
            this.sendMenuItem.Enabled = false;
            this.sendMenuItem.Index = 0;
            this.sendMenuItem.Text = "&Send THRU...";
            // 
            // downloadMenuItem
            // 
            this.downloadMenuItem.Index = 1;
            this.downloadMenuItem.Text = "&Download...";
            // 
            // uploadMenuItem
            // 
            this.uploadMenuItem.Index = 2;
            this.uploadMenuItem.Text = "&Upload";
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 3;
            this.menuItem4.Text = "-";
            // 
            // ViewTmMenu
            // 
            this.ViewTmMenu.Index = 4;
            this.ViewTmMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlT;
            this.ViewTmMenu.Text = "&Active Transfers";
            // 
            // menuItem28
            // 
            this.menuItem28.Index = 5;
            this.menuItem28.Text = "-";
            // 
            // optionsMenuItem
            // 
            this.optionsMenuItem.Index = 6;
            this.optionsMenuItem.Text = "&Options...";
            // 
            // menuItem30
            // 
            this.menuItem30.Index = 4;
            this.menuItem30.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.helpMenuItem,
            this.aboutMenuItem});
            this.menuItem30.Text = "&Help";
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.Index = 0;
            this.helpMenuItem.Shortcut = System.Windows.Forms.Shortcut.F1;
            this.helpMenuItem.Text = "Thru Explorer &Help";
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Index = 1;
            this.aboutMenuItem.Text = "&About Thru Explorer...";
            // 
            // uploadFilesMenuItem
            // 
            this.uploadFilesMenuItem.Index = 0;
            this.uploadFilesMenuItem.Text = "F&iles to this Folder...";
            // 
            // uploadFoldersMenuItem
            // 
            this.uploadFoldersMenuItem.Index = 1;
            this.uploadFoldersMenuItem.Text = "&Folders to this Folder...";
            // 
            // mainToolBar
            // 
            this.mainToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.mainToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.backButton,
            this.forthButton,
            this.upButton,
            this.toolBarButton4,
            this.refreshButton,
            this.toolBarButton6,
            this.foldersButton,
            this.toolBarButton8,
            this.moveButton,
            this.toolBarButton10,
            this.sendButton,
            this.toolBarButton12,
            this.downloadButton,
            this.uploadButton,
            this.toolBarButton15,
            this.viewsButton});
            this.mainToolBar.DropDownArrows = true;
            this.mainToolBar.ImageList = this.toolbarImageList;
            this.mainToolBar.Location = new System.Drawing.Point(0, 0);
            this.mainToolBar.Name = "mainToolBar";
            this.mainToolBar.ShowToolTips = true;
            this.mainToolBar.Size = new System.Drawing.Size(608, 36);
            this.mainToolBar.TabIndex = 0;
            this.mainToolBar.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            // 
            // backButton
            // 
            this.backButton.DropDownMenu = this.backMenu;
            this.backButton.ImageIndex = 0;
            this.backButton.Name = "BackButton";
            this.backButton.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.backButton.Text = "Back ";
            this.backButton.ToolTipText = "Back to ";
            // 
            // backMenu
            // 
            this.backMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem2});
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 0;
            this.menuItem2.Text = "";
            // 
            // forthButton
            // 
            this.forthButton.DropDownMenu = this.forthMenu;
            this.forthButton.ImageIndex = 1;
            this.forthButton.Name = "ForthButton";
            this.forthButton.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.forthButton.ToolTipText = "Forward to ";
            // 
            // forthMenu
            // 
            this.forthMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.item});
            // 
            // item
            // 
            this.item.Index = 0;
            this.item.Text = "";
            // 
            // upButton
            // 
            this.upButton.ImageIndex = 2;
            this.upButton.Name = "UpButton";
            this.upButton.ToolTipText = "Up one level";
            // 
            // toolBarButton4
            // 
            this.toolBarButton4.Name = "toolBarButton4";
            this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // refreshButton
            // 
            this.refreshButton.ImageIndex = 3;
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.ToolTipText = "Reload folder information from the server";
            // 
            // toolBarButton6
            // 
            this.toolBarButton6.Name = "toolBarButton6";
            this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // foldersButton
            // 
            this.foldersButton.ImageIndex = 4;
            this.foldersButton.Name = "FoldersButton";
            this.foldersButton.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.foldersButton.Text = "Folders";
            // 
            // toolBarButton8
            // 
            this.toolBarButton8.Name = "toolBarButton8";
            this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // moveButton
            // 
            this.moveButton.Enabled = false;
            this.moveButton.ImageIndex = 5;
            this.moveButton.Name = "MoveButton";
            this.moveButton.ToolTipText = "Move to another THRU folder";
            // 
            // toolBarButton10
            // 
            this.toolBarButton10.Name = "toolBarButton10";
            this.toolBarButton10.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // sendButton
            // 
            this.sendButton.Enabled = false;
            this.sendButton.ImageIndex = 6;
            this.sendButton.Name = "SendButton";
            this.sendButton.ToolTipText = "Send THRU";
            // 
            // toolBarButton12
            // 
            this.toolBarButton12.Name = "toolBarButton12";
            this.toolBarButton12.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // downloadButton
            // 
            this.downloadButton.ImageIndex = 7;
            this.downloadButton.Name = "DownloadButton";
            this.downloadButton.Text = "Download";
            this.downloadButton.ToolTipText = "Download";
            // 
            // uploadButton
            // 
            this.uploadButton.DropDownMenu = this.uploadMenu;
            this.uploadButton.ImageIndex = 8;
            this.uploadButton.Name = "UploadButton";
            this.uploadButton.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.uploadButton.Text = "Upload";
            this.uploadButton.ToolTipText = "Upload to this folder";
            // 
            // uploadMenu
            // 
            this.uploadMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.uploadFilesMenuItem,
            this.uploadFoldersMenuItem});
            // 
            // toolBarButton15
            // 
            this.toolBarButton15.Name = "toolBarButton15";
            this.toolBarButton15.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // viewsButton
            // 
            this.viewsButton.DropDownMenu = this.viewsMenu;
            this.viewsButton.ImageIndex = 9;
            this.viewsButton.Name = "ViewsButton";
            this.viewsButton.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.viewsButton.ToolTipText = "Views";
            // 
            // viewsMenu
            // 
            this.viewsMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.viewIconsMenuItem,
            this.viewListMenuItem,
            this.viewDetailsMenuItem});
            // 
            // viewIconsMenuItem
            // 
            this.viewIconsMenuItem.Index = 0;
            this.viewIconsMenuItem.RadioCheck = true;
            this.viewIconsMenuItem.Text = "Icons";
            // 
            // viewListMenuItem
            // 
            this.viewListMenuItem.Index = 1;
            this.viewListMenuItem.RadioCheck = true;
            this.viewListMenuItem.Text = "List";
            // 
            // viewDetailsMenuItem
            // 
            this.viewDetailsMenuItem.Index = 2;
            this.viewDetailsMenuItem.RadioCheck = true;
            this.viewDetailsMenuItem.Text = "Details";
            // 
            // toolbarImageList
            // 
            this.toolbarImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("toolbarImageList.ImageStream")));
            this.toolbarImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.toolbarImageList.Images.SetKeyName(0, "");
            this.toolbarImageList.Images.SetKeyName(1, "");
            this.toolbarImageList.Images.SetKeyName(2, "");
            this.toolbarImageList.Images.SetKeyName(3, "");
            this.toolbarImageList.Images.SetKeyName(4, "");
            this.toolbarImageList.Images.SetKeyName(5, "");
            this.toolbarImageList.Images.SetKeyName(6, "");
            this.toolbarImageList.Images.SetKeyName(7, "");
            this.toolbarImageList.Images.SetKeyName(8, "");
            this.toolbarImageList.Images.SetKeyName(9, "");
            // 
            // TopPanel
            // 
            this.TopPanel.Controls.Add(this.searchButton);
            this.TopPanel.Controls.Add(this.searchBox);
            this.TopPanel.Controls.Add(this.searchLabel);
            this.TopPanel.Controls.Add(this.label1);
            this.TopPanel.Controls.Add(this.folderComboBox);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 36);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.TopPanel.Size = new System.Drawing.Size(608, 24);
            this.TopPanel.TabIndex = 1;
            // 
            // searchButton
            // 
            this.searchButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("searchButton.BackgroundImage")));
            this.searchButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.searchButton.FlatAppearance.BorderSize = 0;
            this.searchButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.searchButton.Location = new System.Drawing.Point(580, 2);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(23, 21);
            this.searchButton.TabIndex = 4;
            this.searchButton.UseVisualStyleBackColor = true;
            // 
            // searchBox
            // 
            this.searchBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchBox.FormattingEnabled = true;
            this.searchBox.Location = new System.Drawing.Point(454, 2);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(121, 21);
            this.searchBox.TabIndex = 3;
            // 
            // searchLabel
            // 
            this.searchLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchLabel.AutoSize = true;
            this.searchLabel.Location = new System.Drawing.Point(404, 6);
            this.searchLabel.Name = "searchLabel";
            this.searchLabel.Size = new System.Drawing.Size(44, 13);
            this.searchLabel.TabIndex = 2;
            this.searchLabel.Text = "Search:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "Folder:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // folderComboBox
            // 
            this.folderComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.folderComboBox.AutoComplete = false;
            this.folderComboBox.BorderStyle = default(vbAccelerator.Components.Controls.IconComboBox.DrawingStyle);
            this.folderComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.folderComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.folderComboBox.FullRowSelect = true;
            this.folderComboBox.GridLines = false;
            this.folderComboBox.HighlightStyle = default(vbAccelerator.Components.Controls.IconComboBox.DrawingStyle);
            this.folderComboBox.IndentationSize = 8;
            this.folderComboBox.Location = new System.Drawing.Point(52, 2);
            this.folderComboBox.Name = "folderComboBox";
            this.folderComboBox.Size = new System.Drawing.Size(345, 21);
            this.folderComboBox.TabIndex = 0;
            this.folderComboBox.TextBoxIcon = true;
            // 
            // cbxIcons
            // 
            this.cbxIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            this.cbxIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.cbxIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // smallFileIcons
            // 
            this.smallFileIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            this.smallFileIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.smallFileIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // StatusBar
            // 
            this.StatusBar.Location = new System.Drawing.Point(0, 412);
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanel1,
            this.statusBarPanel2,
            this.statusBarPanel3});
            this.StatusBar.ShowPanels = true;
            this.StatusBar.Size = new System.Drawing.Size(608, 20);
            this.StatusBar.TabIndex = 3;
            // 
            // statusBarPanel1
            // 
            this.statusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusBarPanel1.MinWidth = 200;
            this.statusBarPanel1.Name = "StatusBarPanel1";
            this.statusBarPanel1.Width = 235;
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Name = "StatusBarPanel2";
            this.statusBarPanel2.Width = 120;
            // 
            // statusBarPanel3
            // 
            this.statusBarPanel3.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusBarPanel3.Name = "StatusBarPanel3";
            this.statusBarPanel3.Width = 235;
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.listView);
            this.mainPanel.Controls.Add(this.searchPanel);
            this.mainPanel.Controls.Add(this.splitter1);
            this.mainPanel.Controls.Add(this.foldersPanel);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 60);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Padding = new System.Windows.Forms.Padding(2);
            this.mainPanel.Size = new System.Drawing.Size(608, 352);
            this.mainPanel.TabIndex = 4;
            // 
            // listView
            // 
            this.listView.Alignment = System.Windows.Forms.ListViewAlignment.Default;
            this.listView.AllowDrop = true;
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.DoubleBuffered = true;
            this.listView.HideSelection = false;
            this.listView.LabelEdit = true;
            this.listView.Location = new System.Drawing.Point(164, 73);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(442, 277);
            this.listView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listView.TabIndex = 2;
            this.listView.UseCompatibleStateImageBehavior = false;
            // 
            // largeFileIcons
            // 
            this.largeFileIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            this.largeFileIcons.ImageSize = new System.Drawing.Size(32, 32);
            this.largeFileIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // searchPanel
            // 
            this.searchPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.searchPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.searchPanel.Location = new System.Drawing.Point(164, 2);
            this.searchPanel.Name = "searchPanel";
            this.searchPanel.Size = new System.Drawing.Size(442, 71);
            this.searchPanel.TabIndex = 3;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(160, 2);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(4, 348);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // foldersPanel
            // 
            this.foldersPanel.Controls.Add(this.foldersPane);
            this.foldersPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.foldersPanel.Location = new System.Drawing.Point(2, 2);
            this.foldersPanel.Name = "foldersPanel";
            this.foldersPanel.Size = new System.Drawing.Size(158, 348);
            this.foldersPanel.TabIndex = 0;
            // 
            // foldersPane
            // 
            this.foldersPane.AllowDrop = true;
            this.foldersPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.foldersPane.Location = new System.Drawing.Point(0, 0);
            this.foldersPane.Name = "foldersPane";
            this.foldersPane.ShowCaption = true;
            this.foldersPane.ShowLeftBorder = false;
            this.foldersPane.Size = new System.Drawing.Size(158, 348);
            this.foldersPane.TabIndex = 0;
            // 
            // toolTip
            // 
            this.toolTip.ShowAlways = true;
            // 
            // arrangeIconsMenuItem
            // 
            this.arrangeIconsMenuItem.Index = 6;
            this.arrangeIconsMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.arrangeByNameMenuItem,
            this.arrangeBySizeMenuItem,
            this.arrangeByTypeMenuItem,
            this.arrangeByModifiedMenuItem,
            this.arrangeByCreatedMenuItem});
            this.arrangeIconsMenuItem.Text = "Arrange &Icons By";
            // 
            // arrangeByNameMenuItem
            // 
            this.arrangeByNameMenuItem.Index = 0;
            this.arrangeByNameMenuItem.Text = "&Name";
            this.arrangeByNameMenuItem.RadioCheck = true;
            this.arrangeByNameMenuItem.Checked = true;
            // 
            // arrangeBySizeMenuItem
            // 
            this.arrangeBySizeMenuItem.Index = 1;
            this.arrangeBySizeMenuItem.Text = "&Size";
            this.arrangeBySizeMenuItem.RadioCheck = true;
            // 
            // arrangeByTypeMenuItem
            // 
            this.arrangeByTypeMenuItem.Index = 2;
            this.arrangeByTypeMenuItem.Text = "&Type";
            this.arrangeByTypeMenuItem.RadioCheck = true;
            // 
            // arrangeByModifiedMenuItem
            // 
            this.arrangeByModifiedMenuItem.Index = 3;
            this.arrangeByModifiedMenuItem.Text = "&Modified";
            this.arrangeByModifiedMenuItem.RadioCheck = true;
            // 
            // arrangeByCreatedMenuItem
            // 
            this.arrangeByCreatedMenuItem.Index = 4;
            this.arrangeByCreatedMenuItem.Text = "&Created";
            this.arrangeByCreatedMenuItem.RadioCheck = true;
            // 
            // MainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.TopPanel);
            this.Controls.Add(this.mainToolBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Menu = this.mainMenu;
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "MainForm";
            this.Text = "THRU Explorer";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleKeyUp);
            this.Load += new System.EventHandler(this.OnLoad);
            this.Resize += new System.EventHandler(this.OnLayoutChanged);
            this.Move += new System.EventHandler(this.OnLayoutChanged);
            this.TopPanel.ResumeLayout(false);
            this.TopPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.foldersPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem menuItem8;
        private System.Windows.Forms.MenuItem menuItem9;
        private System.Windows.Forms.MenuItem menuItem12;
        private System.Windows.Forms.MenuItem menuItem14;
        private System.Windows.Forms.MenuItem menuItem18;
        private System.Windows.Forms.MenuItem menuItem31;
        private System.Windows.Forms.MenuItem goToMenuItem;
        private System.Windows.Forms.MenuItem menuItem24;
        private System.Windows.Forms.MenuItem menuItem28;
        private System.Windows.Forms.MenuItem menuItem30;
        /// <summary>
        /// The back and forward buttons are both classified as action controls and passed to
        /// ToolbarControls for the browser's history.
        /// </summary>
        private System.Windows.Forms.ToolBarButton backButton;
        private System.Windows.Forms.ToolBarButton forthButton;
        private System.Windows.Forms.ToolBarButton toolBarButton4;
        private System.Windows.Forms.ToolBarButton toolBarButton6;
        private System.Windows.Forms.ToolBarButton foldersButton;
        private System.Windows.Forms.ToolBarButton toolBarButton8;
        private System.Windows.Forms.ToolBarButton toolBarButton10;
        private System.Windows.Forms.ToolBarButton toolBarButton12;
        private System.Windows.Forms.ToolBarButton toolBarButton15;
        private System.Windows.Forms.ImageList toolbarImageList;
        private System.Windows.Forms.ToolBar mainToolBar;
        private ContextMenu backMenu;
        private ContextMenu forthMenu;
        private ToolBarButton upButton;
        private ToolBarButton refreshButton;
        private ToolBarButton moveButton;
        private ToolBarButton sendButton;
        private ToolBarButton downloadButton;
        private ToolBarButton uploadButton;
        private ToolBarButton viewsButton;
        private MenuItem createFolderMenuItem;
        private MenuItem deleteMenuItem;
        private MenuItem loginMenuItem;
        private MenuItem propertiesMenuItem;
        private MenuItem exitMenuItem;
        private MenuItem moveMenuItem;
        private MenuItem selectAllMenuItem;
        private MenuItem invertSelectionMenuItem;
        private MenuItem foldersMenuItem;
        private MenuItem iconsMenuItem;
        private MenuItem listMenuItem;
        private MenuItem detailsMenuItem;
        private MenuItem backMenuItem;
        private MenuItem forthMenuItem;
        private MenuItem upMenuItem;
        private MenuItem refreshMenuItem;
        private MenuItem sendMenuItem;
        private MenuItem downloadMenuItem;
        private MenuItem uploadMenuItem;
        private MenuItem optionsMenuItem;
        private MenuItem helpMenuItem;
        private MenuItem aboutMenuItem;
        private Panel TopPanel;
        /// <summary>
        /// Passed to statusBarController.Init in InitControllers.
        /// </summary>
        private StatusBar StatusBar;
        private Label label1;
        private MenuItem menuItem2;
        private MenuItem item;
        /// <summary>
        /// Hosts the list view, the search panel, the folders panel and, once created, the Sent
        /// Thru control.
        /// </summary>
        private Panel mainPanel;
        /// <summary>
        /// Its width and visibility are saved in the configuration and toggled through
        /// FoldersPaneVisible.
        /// </summary>
        private Panel foldersPanel;
        private Splitter splitter1;
        private MenuItem viewIconsMenuItem;
        private MenuItem viewListMenuItem;
        private MenuItem viewDetailsMenuItem;
        private ContextMenu viewsMenu;
        private MenuItem uploadFilesMenuItem;
        private MenuItem uploadFoldersMenuItem;
        /// <summary>
        /// Kept enabled by the LoggedIn setter even while logged out, so that Log in and Exit stay
        /// reachable.
        /// </summary>
        private MenuItem FileMenuItem;
        private MenuItem menuItem4;
        private MenuItem ViewTmMenu;
        private Label searchLabel;
        private ComboBox searchBox;
        private Button searchButton;
        /// <summary>
        /// Passed to SearchController together with its Progress control.
        /// </summary>
        private SearchPanel searchPanel;
        private IconComboBox folderComboBox;
        private ImageList largeFileIcons;
        private ImageList smallFileIcons;
        private FoldersPane foldersPane;
        /// <summary>
        /// Hidden while the Sent Thru folder is current, and cleared on logout.
        /// </summary>
        private DoubleBufferedListView listView;
        /// <summary>
        /// Shows LOGIN_INVITATION while logged out.
        /// </summary>
        private StatusBarPanel statusBarPanel1;
        private StatusBarPanel statusBarPanel2;
        private StatusBarPanel statusBarPanel3;
        private ImageList cbxIcons;
        private ContextMenu uploadMenu;
        private MenuItem arrangeIconsMenuItem;
        private MenuItem arrangeByNameMenuItem;
        private MenuItem arrangeBySizeMenuItem;
        private MenuItem arrangeByTypeMenuItem;
        private MenuItem arrangeByModifiedMenuItem;
        private MenuItem arrangeByCreatedMenuItem;
    }
}
