/*
 * Shows a window with a downloads tab and an uploads tab. Each tab has a list view, labels for
 * overall transfer rate and time remaining, an options button and a remove button. The constructor
 * builds the controls, binds the shared image list and registers actions. It then gives each
 * transfer controller a TransferDisplay over its own tab's controls, together with the shared
 * Actions set. A mouse-down records the item under the cursor so that the next context-menu popup
 * can ask the matching controller to fill the menu. Tab changes and Windows session-end messages
 * are passed on to listeners as events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.Actions;
using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using NORSALIO.Common.Utils;
using NORSALIO.TransferManager.Config.GUI;
using NORSALIO.TransferManager.Transfers.Common.GUI;
using log4net;
using CollectionUtils = NORSALIO.Common.CollectionUtils;

namespace NORSALIO.TransferManager.Transfers
{
    /// <summary>
    /// This class displays a tab interface for uploading and downloading files.
    /// </summary>
    public class TransferManagerForm : Form, ITransferManagerForm
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(TransferManagerForm));
        
        /// <summary>
        /// Raised from the tab control's SelectedIndexChanged handler and carries the tab that is
        /// now visible.
        /// </summary>
        public event Action<TransferManagerFormTab> TabSwitch;
        
        /// <summary>
        /// Raised on WM_QUERYENDSESSION. If a handler sets Cancel to true, WndProc answers zero
        /// instead of one.
        /// </summary>
        public event Action<CancelEventArgs> QuerySessionShutdown;
        
        public event NoArgsAction SessionShutdown;
        
        public const string DefaultTitle = "THRU Transfers";
        
        /// <summary>
        /// Item under the cursor at the last mouse-down on the upload list, or null when the click
        /// missed every item. The next popup passes it to the controller and then clears it.
        /// </summary>
        private ListViewItem activeUploadItem;
        private ListViewItem activeDownloadItem;
        private Actions actions;
        private ITransferController uploadController;
        private ITransferController downloadController;
        private IOptionsDialogFactory optionsFactory;
        /// <summary>
        /// Buttons grouped by action kind, filled once by ClassifyControls. Only the two remove
        /// kinds get entries.
        /// </summary>
        private IDictionary<TmActionKind, IList<IActionControl>> controls = new Dictionary<TmActionKind, IList<IActionControl>>();
        private IAction ulOptionsAction;
        private IAction dlOptionsAction;
        private IAction selectAllAction;
        
        // ReSharper disable SuggestBaseTypeForParameter
        public TransferManagerForm(ITransferController uploadController, ITransferController downloadController, IOptionsDialogFactory optionsFactory)
        // ReSharper restore SuggestBaseTypeForParameter
        {
            this.uploadController = uploadController;
            this.downloadController = downloadController;
            this.optionsFactory = optionsFactory;

            // Must run first: BindImageLists, CreateActions, ClassifyControls and the display
            // properties all read fields that this call assigns, and they would get null before
            // it.
            InitializeComponent();

            this.BindImageLists();

            CreateActions();

            ClassifyControls();

            this.Text = DefaultTitle;

            // InitializeComponent sets ItemToolTip to null, so the tooltips are installed here,
            // after it.
            this.downloadListView.ItemToolTip = new FullRowToolTip();
            this.uploadListView.ItemToolTip = new FullRowToolTip();

            // Controllers are initialised last, so actions, image lists and classified controls
            // already exist when they receive the form, a display and the Actions set.
            downloadController.Init(this, DownloadDisplay, actions);
            uploadController.Init(this, UploadDisplay, actions);

            // Attached after setup, so the SelectedIndex assignment in InitializeComponent raises
            // no TabSwitch.
            tabControl.SelectedIndexChanged += TabControl_SelectedIndexChanged;
        }
        
        private void CreateActions()
        {
            actions = new Actions();

            ulOptionsAction = actions.AddSimpleAction(ShowUploadOptions);
            
            ulOptionsAction.AddControl(new BtnActionControl(ulOptionsButton));

            dlOptionsAction = actions.AddSimpleAction(ShowDownloadOptions);

            dlOptionsAction.AddControl(new BtnActionControl(dlOptionsButton));

            selectAllAction = actions.AddSimpleAction(SelectAll);
            
            // Reaches the action through OnKeyUp. The form sets KeyPreview, so it sees keys even
            // while a list view has focus.
            selectAllAction.AddShortcut(new KeyStroke("Ctrl+A"));
        }

        /// <summary>
        /// Selects every item in the visible tab's list only; the other tab's selection is left as
        /// it is.
        /// </summary>
        private void SelectAll()
        {
            IconedListViewItem[] items = new IconedListViewItem[0];
            if (VisibleTab == TransferManagerFormTab.DOWNLOAD_TAB) items = this.downloadListView.Items;
            else if (VisibleTab == TransferManagerFormTab.UPLOAD_TAB) items = this.uploadListView.Items;
            foreach (IconedListViewItem item in items) item.Selected = true;
        }

        private void ShowDownloadOptions()
        {
            // Each call builds a new options dialog and opens it on the tab for this direction.
            IOptionsDialogController dialog = optionsFactory.CreateOptionsDialog(false);
            dialog.Show(OptionsTab.DOWNLOAD_TAB);
        }

        private void ShowUploadOptions()
        {
            IOptionsDialogController dialog = optionsFactory.CreateOptionsDialog(false);
            dialog.Show(OptionsTab.UPLOAD_TAB);
        }

        private void BindImageLists()
        {
            BindImageList.To(downloadListView, transferImages, transferImages);
            BindImageList.To(uploadListView, transferImages, transferImages);
        }

        private void ClassifyControls()
        {
            ClassifyControl(TmActionKind.REMOVE_UPLOAD_ITEMS, new BtnActionControl(removeUploadButton));
            ClassifyControl(TmActionKind.REMOVE_DOWNLOAD_ITEMS, new BtnActionControl(removeDownloadButton));
        }

        /// <summary>
        /// Creates the list for a kind on first use, so adding the same kind again appends to the
        /// existing list.
        /// </summary>
        private void ClassifyControl(TmActionKind kind, IActionControl control)
        {
            if (!controls.ContainsKey(kind))
            {
                controls.Add(kind, new List<IActionControl>());
            }
            IList<IActionControl> list = controls[kind];
            list.Add(control);
        }

        /// <summary>
        /// The controllers are disposed on every call, whatever the value of disposing. The handler
        /// removal and the component container run only on explicit disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.uploadController.Dispose();
            this.downloadController.Dispose();

            if (disposing)
            {
                tabControl.SelectedIndexChanged -= TabControl_SelectedIndexChanged;

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Dictionary indexing throws KeyNotFoundException for a kind that ClassifyControls never
        /// added.
        /// </summary>
        public IList<IActionControl> GetControlsForAction(TmActionKind kind)
        {
            return controls[kind];
        }
        
        public void OnDownloadLVMouseDown(object sender, MouseEventArgs e)
        {
            this.activeDownloadItem = downloadListView.GetItemAt(e.X, e.Y);
        }

        private void OnUploadLVMouseDown(object sender, MouseEventArgs e)
        {
            this.activeUploadItem = uploadListView.GetItemAt(e.X, e.Y);
        }

        public void OnPopupDownloadContextMenu(object sender, EventArgs e)
        {
            // The menu is cleared before each fill so items from earlier popups don't pile up. The
            // item is then reset, so a popup without a preceding mouse-down passes null.
            downloadContextMenu.MenuItems.Clear();
            downloadController.FillContextMenu(activeDownloadItem, this.downloadContextMenu);
            this.activeDownloadItem = null;
        }

        private void OnPopupUploadContextMenu(object sender, EventArgs e)
        {
            uploadContextMenu.MenuItems.Clear();
            uploadController.FillContextMenu(activeUploadItem, this.uploadContextMenu);
            this.activeUploadItem = null;
        }
        
        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            actions.AcceptShortcut(e);
        }
        
        /// <summary>
        /// Each read builds a new enabler and display. The constructor reads it once, for the
        /// upload controller's Init.
        /// </summary>
        private ITransferDisplay UploadDisplay
        {
            get
            {
                // The enabler is given the page and its two buttons.
                TabPageEnabler enabler = new TabPageEnabler(uploadPage, CollectionUtils.New.List<Control>(ulOptionsButton, removeUploadButton));
                return new TransferDisplay(this.uploadListView, this.transferImages, enabler, this.ulTransferRateLabel, this.ulRemainingLabel);
            }
        }

        private ITransferDisplay DownloadDisplay
        {
            get
            {
                TabPageEnabler enabler = new TabPageEnabler(downloadPage, new Control[] { dlOptionsButton, removeDownloadButton });
                return new TransferDisplay(this.downloadListView, this.transferImages, enabler, this.dlTransferRateLabel, this.dlRemainingLabel);
            }
        }

        /// <summary>
        /// Shows the specified Tab.
        /// </summary>
        public void SwitchToTab(TransferManagerFormTab tab)
        {
            // Any value other than DOWNLOAD_TAB selects the upload page.
            if (tab == TransferManagerFormTab.DOWNLOAD_TAB)
                this.tabControl.SelectedTab = this.downloadPage;
            else
                this.tabControl.SelectedTab = this.uploadPage;
        }
		
        /// <summary>
        /// TransferManagerFormTab representing the visible Tab.
        /// </summary>
        public TransferManagerFormTab VisibleTab
		{
			get
			{
                // Any selected page other than the download page is reported as UPLOAD_TAB.
                if (this.tabControl.SelectedTab == this.downloadPage)
                    return TransferManagerFormTab.DOWNLOAD_TAB;
                else
                    return TransferManagerFormTab.UPLOAD_TAB;
			}
		}

        public IWin32Window Window
        {
            get
            {
                return this;
            }
        }

        public bool NoDlgDisplayed
        {
            // True only when neither controller reports an open dialog.
            get { return !this.downloadController.DlgDisplayed && !this.uploadController.DlgDisplayed; }
        }

        private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            CollectionUtils.Fire.Event(this.TabSwitch, this.VisibleTab);
        }

        /// <summary>
        /// Both session messages are answered here and never reach base.WndProc; every other
        /// message is passed on unchanged.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_QUERYENDSESSION = 0x0011;
            const int WM_ENDSESSION = 0x0016;

            switch (m.Msg)
            {
                case WM_QUERYENDSESSION:
                    log.Debug("QueryEndSession");
                    CancelEventArgs args = new CancelEventArgs(false);
                    CollectionUtils.Fire.Event(this.QuerySessionShutdown, args);
                    // A nonzero result lets the session end; zero asks Windows to hold the
                    // shutdown. For example, Cancel left false gives 1.
                    m.Result = args.Cancel ? IntPtr.Zero : new IntPtr(1);
                    break;
                
                case WM_ENDSESSION:
                    log.Debug("EndSession");
                    CollectionUtils.Fire.Event(this.SessionShutdown);
                    // Zero tells Windows that WM_ENDSESSION was handled.
                    m.Result = IntPtr.Zero;
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        #region Windows Form Designer generated code
        
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.ImageList buttonImageList;
        private System.Windows.Forms.ImageList transferImages;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabPage uploadPage;
        private ExtListView uploadListView;
        private System.Windows.Forms.GroupBox uploadGroupBox;
        private System.Windows.Forms.ContextMenu uploadContextMenu;
        private System.Windows.Forms.Button removeUploadButton;
        private System.Windows.Forms.Button ulOptionsButton;
        private System.Windows.Forms.Label ulRemainingLabel;
        private System.Windows.Forms.Label ulRemainingLabelTitle;
        private System.Windows.Forms.Label ulTransferRateLabel;
        private System.Windows.Forms.Label ulTransferRateLabelTitle;
        private System.Windows.Forms.TabPage downloadPage;
        private ExtListView downloadListView;
        private System.Windows.Forms.GroupBox downloadGroupBox;
        private System.Windows.Forms.ContextMenu downloadContextMenu;
        private System.Windows.Forms.Button removeDownloadButton;
        private System.Windows.Forms.Button dlOptionsButton;
        private System.Windows.Forms.Label dlRemainingLabel;
        private System.Windows.Forms.Label dlRemainingLabelTitle;
        private System.Windows.Forms.Label dlTransferRateLabel;
        private System.Windows.Forms.Label dlTransferRateLabelTitle;

        /// <summary>
        /// Besides layout, sets KeyPreview and wires the mouse-down and popup handlers that the
        /// context-menu flow above relies on, and the KeyUp handler that carries Ctrl+A.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransferManagerForm));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.downloadPage = new System.Windows.Forms.TabPage();
            this.downloadGroupBox = new System.Windows.Forms.GroupBox();
            this.dlOptionsButton = new System.Windows.Forms.Button();
            this.dlRemainingLabel = new System.Windows.Forms.Label();
            this.dlTransferRateLabel = new System.Windows.Forms.Label();
            this.dlRemainingLabelTitle = new System.Windows.Forms.Label();
            this.dlTransferRateLabelTitle = new System.Windows.Forms.Label();
            this.removeDownloadButton = new System.Windows.Forms.Button();
            this.buttonImageList = new System.Windows.Forms.ImageList(this.components);
            this.downloadListView = new NORSALIO.Common.GUI.ExtListView.ExtListView();
            this.downloadContextMenu = new System.Windows.Forms.ContextMenu();
            this.transferImages = new System.Windows.Forms.ImageList(this.components);
            this.uploadPage = new System.Windows.Forms.TabPage();
            this.uploadGroupBox = new System.Windows.Forms.GroupBox();
            this.ulOptionsButton = new System.Windows.Forms.Button();
            this.ulRemainingLabel = new System.Windows.Forms.Label();
            this.ulTransferRateLabel = new System.Windows.Forms.Label();
            this.ulRemainingLabelTitle = new System.Windows.Forms.Label();
            this.ulTransferRateLabelTitle = new System.Windows.Forms.Label();
            this.removeUploadButton = new System.Windows.Forms.Button();
            this.uploadListView = new NORSALIO.Common.GUI.ExtListView.ExtListView();
            this.uploadContextMenu = new System.Windows.Forms.ContextMenu();
            this.tabControl.SuspendLayout();
            this.downloadPage.SuspendLayout();
            this.downloadGroupBox.SuspendLayout();
            this.uploadPage.SuspendLayout();
            this.uploadGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.downloadPage);
            this.tabControl.Controls.Add(this.uploadPage);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(2, 2);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(930, 415);
            this.tabControl.TabIndex = 0;
            // 
            // downloadPage
            // 
            this.downloadPage.Controls.Add(this.downloadGroupBox);
            this.downloadPage.Controls.Add(this.removeDownloadButton);
            this.downloadPage.Controls.Add(this.downloadListView);
            this.downloadPage.Location = new System.Drawing.Point(4, 22);
            this.downloadPage.Name = "downloadPage";
            this.downloadPage.Padding = new System.Windows.Forms.Padding(2, 2, 4, 2);
            this.downloadPage.Size = new System.Drawing.Size(922, 389);
            this.downloadPage.TabIndex = 1;
            this.downloadPage.Text = "Downloads";
            this.downloadPage.UseVisualStyleBackColor = true;
            // 
            // downloadGroupBox
            // 
            this.downloadGroupBox.Controls.Add(this.dlOptionsButton);
            this.downloadGroupBox.Controls.Add(this.dlRemainingLabel);
            this.downloadGroupBox.Controls.Add(this.dlTransferRateLabel);
            this.downloadGroupBox.Controls.Add(this.dlRemainingLabelTitle);
            this.downloadGroupBox.Controls.Add(this.dlTransferRateLabelTitle);
            this.downloadGroupBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.downloadGroupBox.Location = new System.Drawing.Point(2, 323);
            this.downloadGroupBox.Name = "downloadGroupBox";
            this.downloadGroupBox.Size = new System.Drawing.Size(916, 64);
            this.downloadGroupBox.TabIndex = 3;
            this.downloadGroupBox.TabStop = false;
            this.downloadGroupBox.Text = "Overall Download Status";
            // 
            // dlOptionsButton
            // 
            this.dlOptionsButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.dlOptionsButton.Location = new System.Drawing.Point(815, 14);
            this.dlOptionsButton.Name = "dlOptionsButton";
            this.dlOptionsButton.Size = new System.Drawing.Size(95, 23);
            this.dlOptionsButton.TabIndex = 5;
            this.dlOptionsButton.Text = "&Options...";
            // 
            // dlRemainingLabel
            // 
            this.dlRemainingLabel.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.dlRemainingLabel.Location = new System.Drawing.Point(144, 40);
            this.dlRemainingLabel.Name = "dlRemainingLabel";
            this.dlRemainingLabel.Size = new System.Drawing.Size(248, 16);
            this.dlRemainingLabel.TabIndex = 3;
            this.dlRemainingLabel.Text = "N/A";
            // 
            // dlTransferRateLabel
            // 
            this.dlTransferRateLabel.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.dlTransferRateLabel.Location = new System.Drawing.Point(144, 19);
            this.dlTransferRateLabel.Name = "dlTransferRateLabel";
            this.dlTransferRateLabel.Size = new System.Drawing.Size(248, 16);
            this.dlTransferRateLabel.TabIndex = 2;
            this.dlTransferRateLabel.Text = "N/A";
            // 
            // dlRemainingLabelTitle
            // 
            this.dlRemainingLabelTitle.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.dlRemainingLabelTitle.Location = new System.Drawing.Point(12, 40);
            this.dlRemainingLabelTitle.Name = "dlRemainingLabelTitle";
            this.dlRemainingLabelTitle.Size = new System.Drawing.Size(116, 16);
            this.dlRemainingLabelTitle.TabIndex = 1;
            this.dlRemainingLabelTitle.Text = "Download Remaining:";
            // 
            // dlTransferRateLabelTitle
            // 
            this.dlTransferRateLabelTitle.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.dlTransferRateLabelTitle.Location = new System.Drawing.Point(11, 19);
            this.dlTransferRateLabelTitle.Name = "dlTransferRateLabelTitle";
            this.dlTransferRateLabelTitle.Size = new System.Drawing.Size(100, 16);
            this.dlTransferRateLabelTitle.TabIndex = 0;
            this.dlTransferRateLabelTitle.Text = "Transfer Rate:";
            // 
            // removeDownloadButton
            // 
            this.removeDownloadButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.removeDownloadButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.removeDownloadButton.ImageIndex = 0;
            this.removeDownloadButton.ImageList = this.buttonImageList;
            this.removeDownloadButton.Location = new System.Drawing.Point(817, 294);
            this.removeDownloadButton.Name = "removeDownloadButton";
            this.removeDownloadButton.Size = new System.Drawing.Size(95, 23);
            this.removeDownloadButton.TabIndex = 2;
            this.removeDownloadButton.Text = "&Remove Item";
            this.removeDownloadButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonImageList
            // 
            this.buttonImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("buttonImageList.ImageStream"));
            this.buttonImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.buttonImageList.Images.SetKeyName(0, "");
            // 
            // downloadListView
            // 
            this.downloadListView.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.downloadListView.AscendingSortingIconIndex = 0;
            this.downloadListView.AutosizeColumns = false;
            this.downloadListView.ContextMenu = this.downloadContextMenu;
            this.downloadListView.DescendingSortingIconIndex = 0;
            this.downloadListView.DoubleBuffered = true;
            this.downloadListView.EmptyMessage = "";
            this.downloadListView.FullRowSelect = true;
            this.downloadListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.downloadListView.HideSelection = false;
            this.downloadListView.ItemToolTip = null;
            this.downloadListView.Location = new System.Drawing.Point(2, 2);
            this.downloadListView.Name = "downloadListView";
            this.downloadListView.Size = new System.Drawing.Size(916, 284);
            this.downloadListView.StateImageList = this.transferImages;
            this.downloadListView.TabIndex = 0;
            this.downloadListView.UseCompatibleStateImageBehavior = false;
            this.downloadListView.DoubleBuffered = true;
            this.downloadListView.View = System.Windows.Forms.View.Details;
            this.downloadListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnDownloadLVMouseDown);
            // 
            // downloadContextMenu
            // 
            this.downloadContextMenu.Popup += new System.EventHandler(this.OnPopupDownloadContextMenu);
            // 
            // transferImages
            // 
            this.transferImages.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("transferImages.ImageStream"));
            this.transferImages.TransparentColor = System.Drawing.Color.Transparent;
            this.transferImages.Images.SetKeyName(0, "");
            // 
            // uploadPage
            // 
            this.uploadPage.Controls.Add(this.uploadGroupBox);
            this.uploadPage.Controls.Add(this.removeUploadButton);
            this.uploadPage.Controls.Add(this.uploadListView);
            this.uploadPage.Location = new System.Drawing.Point(4, 22);
            this.uploadPage.Name = "uploadPage";
            this.uploadPage.Padding = new System.Windows.Forms.Padding(2, 2, 4, 2);
            this.uploadPage.Size = new System.Drawing.Size(922, 389);
            this.uploadPage.TabIndex = 0;
            this.uploadPage.Text = "Uploads";
            this.uploadPage.UseVisualStyleBackColor = true;
            // 
            // uploadGroupBox
            // 
            this.uploadGroupBox.Controls.Add(this.ulOptionsButton);
            this.uploadGroupBox.Controls.Add(this.ulRemainingLabel);
            this.uploadGroupBox.Controls.Add(this.ulTransferRateLabel);
            this.uploadGroupBox.Controls.Add(this.ulRemainingLabelTitle);
            this.uploadGroupBox.Controls.Add(this.ulTransferRateLabelTitle);
            this.uploadGroupBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.uploadGroupBox.Location = new System.Drawing.Point(2, 323);
            this.uploadGroupBox.Name = "uploadGroupBox";
            this.uploadGroupBox.Size = new System.Drawing.Size(916, 64);
            this.uploadGroupBox.TabIndex = 2;
            this.uploadGroupBox.TabStop = false;
            this.uploadGroupBox.Text = "Overall Upload Status";
            // 
            // ulOptionsButton
            // 
            this.ulOptionsButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.ulOptionsButton.Location = new System.Drawing.Point(815, 14);
            this.ulOptionsButton.Name = "ulOptionsButton";
            this.ulOptionsButton.Size = new System.Drawing.Size(95, 23);
            this.ulOptionsButton.TabIndex = 4;
            this.ulOptionsButton.Text = "&Options...";
            // 
            // ulRemainingLabel
            // 
            this.ulRemainingLabel.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.ulRemainingLabel.Location = new System.Drawing.Point(144, 40);
            this.ulRemainingLabel.Name = "ulRemainingLabel";
            this.ulRemainingLabel.Size = new System.Drawing.Size(248, 16);
            this.ulRemainingLabel.TabIndex = 3;
            this.ulRemainingLabel.Text = "N/A";
            // 
            // ulTransferRateLabel
            // 
            this.ulTransferRateLabel.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.ulTransferRateLabel.Location = new System.Drawing.Point(144, 19);
            this.ulTransferRateLabel.Name = "ulTransferRateLabel";
            this.ulTransferRateLabel.Size = new System.Drawing.Size(248, 16);
            this.ulTransferRateLabel.TabIndex = 2;
            this.ulTransferRateLabel.Text = "N/A";
            // 
            // ulRemainingLabelTitle
            // 
            this.ulRemainingLabelTitle.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.ulRemainingLabelTitle.Location = new System.Drawing.Point(12, 40);
            this.ulRemainingLabelTitle.Name = "ulRemainingLabelTitle";
            this.ulRemainingLabelTitle.Size = new System.Drawing.Size(108, 16);
            this.ulRemainingLabelTitle.TabIndex = 1;
            this.ulRemainingLabelTitle.Text = "Upload Remaining:";
            // 
            // ulTransferRateLabelTitle
            // 
            this.ulTransferRateLabelTitle.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.ulTransferRateLabelTitle.Location = new System.Drawing.Point(11, 19);
            this.ulTransferRateLabelTitle.Name = "ulTransferRateLabelTitle";
            this.ulTransferRateLabelTitle.Size = new System.Drawing.Size(100, 16);
            this.ulTransferRateLabelTitle.TabIndex = 0;
            this.ulTransferRateLabelTitle.Text = "Transfer Rate:";
            // 
            // removeUploadButton
            // 
            this.removeUploadButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.removeUploadButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.removeUploadButton.ImageIndex = 0;
            this.removeUploadButton.ImageList = this.buttonImageList;
            this.removeUploadButton.Location = new System.Drawing.Point(817, 294);
            this.removeUploadButton.Name = "removeUploadButton";
            this.removeUploadButton.Size = new System.Drawing.Size(95, 23);
            this.removeUploadButton.TabIndex = 1;
            this.removeUploadButton.Text = "&Remove Item";
            this.removeUploadButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uploadListView
            // 
            this.uploadListView.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.uploadListView.AscendingSortingIconIndex = 0;
            this.uploadListView.AutosizeColumns = false;
            this.uploadListView.ContextMenu = this.uploadContextMenu;
            this.uploadListView.DescendingSortingIconIndex = 0;
            this.uploadListView.DoubleBuffered = true;
            this.uploadListView.EmptyMessage = "There are no items to show in this view";
            this.uploadListView.FullRowSelect = true;
            this.uploadListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.uploadListView.HideSelection = false;
            this.uploadListView.ItemToolTip = null;
            this.uploadListView.Location = new System.Drawing.Point(2, 2);
            this.uploadListView.Name = "uploadListView";
            this.uploadListView.Size = new System.Drawing.Size(916, 284);
            this.uploadListView.StateImageList = this.transferImages;
            this.uploadListView.TabIndex = 0;
            this.uploadListView.DoubleBuffered = true;
            this.uploadListView.UseCompatibleStateImageBehavior = false;
            this.uploadListView.View = System.Windows.Forms.View.Details;
            this.uploadListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnUploadLVMouseDown);
            // 
            // uploadContextMenu
            // 
            this.uploadContextMenu.Popup += new System.EventHandler(this.OnPopupUploadContextMenu);
            // 
            // TransferManagerForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(934, 419);
            this.Controls.Add(this.tabControl);
            this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(520, 440);
            this.Name = "TransferManagerForm";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Text = DefaultTitle;
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            this.tabControl.ResumeLayout(false);
            this.downloadPage.ResumeLayout(false);
            this.downloadGroupBox.ResumeLayout(false);
            this.uploadPage.ResumeLayout(false);
            this.uploadGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Adapter that gives a controller one tab's list view, image list, enabler and status
        /// labels, so the controller never touches the form directly.
        /// </summary>
        internal class TransferDisplay : ITransferDisplay
        {
            private const string NA = "N/A";
            
            private ExtListView view;
            private IImageListAdapter images;
            private ITabPageEnabler page;
            private Label transferRateLabel;
            private Label remainingLabel;
            
            public TransferDisplay(ExtListView view, ImageList images, ITabPageEnabler page, Label transferRateLabel, Label remainingLabel)
            {
                this.view = view;
                // The ImageList is wrapped once here, and TransferImages returns that same adapter
                // on every read.
                this.images = DotNetImageList.Adapt(images);
                this.page = page;
                this.transferRateLabel = transferRateLabel;
                this.remainingLabel = remainingLabel;
            }

            /// <summary>
            /// Disabling resets both status labels to N/A. Enabling leaves them as they are until
            /// the controller writes new text.
            /// </summary>
            public bool Enabled
            {
                get { return page.Enabled; }
                set
                {
                    page.Enabled = value;
                    if (!value)
                    {
                        transferRateLabel.Text = NA;
                        remainingLabel.Text = NA;
                    }
                }
            }

            /// <summary>
            /// Write-only: the text goes straight into the label, with no formatting.
            /// </summary>
            public string Remaining
            {
                set { remainingLabel.Text = value; }
            }

            public string TransferRate
            {
                set { transferRateLabel.Text = value; }
            }

            public ExtListView TransferView
            {
                get { return view; }
            }

            public IImageListAdapter TransferImages
            {
                get { return images; }
            }
        }    
    }
}
