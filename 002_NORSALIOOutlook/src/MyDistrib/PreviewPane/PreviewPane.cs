/*
 * Shows one distribution's details in a WinForms user control: its subject, message body in an
 * embedded web browser, password, notification setting, To/Cc/Bcc recipients and attachments. Init
 * must be called after construction to create the list-view and browser controllers. It returns a
 * PreviewPaneUpdate built from UpdateView and ShowError, which the caller uses to push new data or
 * an error. Both callbacks run the layout manager and then UpdateDisplayedData inside LockUpdate.
 * UpdateDisplayedData records the shown distribution in currentInfo, which ShowError falls back on
 * and the attachment full-path lookup reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using NORSALIO.Common.Utils;
using NORSALIO.Distribution;
using NORSALIO.Outlook.Main;
using log4net;

namespace NORSALIO.Outlook.MyDistrib.PreviewPane
{
	public class PreviewPane : UserControl, IPreviewPane
    {
        #region Constants

        /// <summary>
        /// Joined with LocalModifications.ToString() in UpdateDisplayedData to form the tooltip on
        /// the unsaved-modifications sign.
        /// </summary>
        private const string TOOLTIP_PREFIX = "This distribution is modified, \r\nbut modifications are not saved to Relaybox server.\r\n\r\n";
	    private const string NOTIFY_ON_LABEL = "Notify me when the file(s) have been collected";
	    private const string NOTIFY_OFF_LABEL = "Turned Off";
		/// <summary>
		/// Shown in the password box when the distribution's password is null or empty.
		/// </summary>
		private const string NA = "N/A";
        
        #endregion Constants

		private static readonly ILog log = LogManager.GetLogger(typeof(PreviewPane));
		/// <summary>
		/// The four controllers stay null until Init runs; DoDispose hands each to Safe.Dispose.
		/// </summary>
		private IPreviewPaneListViewController toController;
		private IPreviewPaneListViewController ccController;
		private IPreviewPaneListViewController attachmentsController;
		private IPreviewPaneListViewController bccController;
		private PreviewPaneListViewHelper helper;
        private IPreviewPaneLayoutManager layoutManager;
        private IIEController ieController;
        private IDistributionFolderController folderController;
        
	    /// <summary>
	    /// Adapter over fileIconsImageList, passed to the helper when attachment items are built.
	    /// </summary>
	    private DotNetImageList icons;

		#region UI Controls

		private IContainer components;
		private DoubleBufferedPanel backgroundPanel;
		private DoubleBufferedPanel foregroundPanel;
		private Button modifyButton;
		private Button updateStatusButton;
		private Label passwordLabel;
		private Label notifyLabel;
		private Label notifyValue;
		private ImageList fileIconsImageList;
		private Label toLabel;
		private Label ccLabel;
		private DoubleBufferedListView ccListView;
		private Label bccLabel;
		private DoubleBufferedListView bccListView;
		private Label attachmentsLabel;
		private DoubleBufferedListView attachmentsListView;
	    private Panel browserPanel;
        private MessageView messageView;
		private TextBox subject;
	    private TextBox password;
		private ImageList collectionImages;
		private DoubleBufferedListView toListView;
		private Panel passwordPanel;
        private Panel notifyPanel;
		private Panel passwordWithNotifyPanel;
		private DoubleBufferedPanel attachmentsPanel;
		private DoubleBufferedPanel bccPanel;
		private DoubleBufferedPanel ccPanel;
		private DoubleBufferedPanel toPanel;
		private Panel subjectPanel;
        private Label errorLabel;
        private ImageList errorImageList;
        private Panel errorPanel;
        private ContextMenu attachmentsLVCtxMenu;
        private MenuItem separator4;
        private MenuItem separator5;
        private MenuItem attachmentsLVCtxCopyMenuItem;
        private MenuItem attachmentsLVCtxSelectAllMenuItem;
        private MenuItem attachmentsLVCtxShowFullPathMenuItem;
        private PictureBox unsavedModsSign;
        private ToolTip modificationsToolTip;
        private AxSHDocVw.AxWebBrowser browser;

		#endregion UI Controls
        private ToolTip buttonsTooltip;
        /// <summary>
        /// Filled in InitHScrollRemovers from the list views' handles; DoDispose calls
        /// ReleaseHandle on each.
        /// </summary>
        private List<HScrollbarRemover> hscrollRemovers = new List<HScrollbarRemover>();
    	/// <summary>
    	/// Last non-null distribution passed to UpdateDisplayedData, or null before the first one.
    	/// ShowError uses it when the error carries no distribution, and GetAttachmentPath sends it
    	/// to the folder controller.
    	/// </summary>
    	private IDistributionInfo currentInfo = null;

        /// <summary>
        /// Write-only; it must be set before the full-path dialog asks for a path, since
        /// GetAttachmentPath calls it without a null check.
        /// </summary>
        public IDistributionFolderController FolderController
        {
            set { folderController = value; }
        }

        public PreviewPane()
		{
			log.Debug("Constructor");
			InitializeComponent();
            BindImageLists();

			// The recipient views get menus built at runtime, while the attachments view keeps its
			// designer menu and only gets the key handler.
			SetupRecipientView(toListView);
			SetupRecipientView(bccListView);
			SetupRecipientView(ccListView);
		    attachmentsListView.KeyUp += OnLvKeyUp;
			
			helper = new PreviewPaneListViewHelper();

            layoutManager = new PreviewPaneLayoutManager();
		    // The layout manager receives the foreground panel and the section panels that
		    // UpdateLayout and UpdateLayoutOnError work on later.
		    layoutManager.Init(new PreviewPaneLayoutControls(foregroundPanel, toPanel, ccPanel, bccPanel, attachmentsPanel, errorPanel));
            
            // Matching the list's Control back colour makes the icons' transparent areas blend
            // with the borderless list.
            fileIconsImageList.TransparentColor = attachmentsListView.BackColor;
		    icons = DotNetImageList.Adapt(fileIconsImageList);

		    log.Debug("Constructor completed");
		}

        private void BindImageLists()
        {
            BindImageList.To(attachmentsListView, fileIconsImageList, null);
            BindImageList.To(toListView, collectionImages, null);
            BindImageList.To(ccListView, collectionImages, null);
            BindImageList.To(bccListView, collectionImages, null);
        }

	    /// <summary>
	    /// The menu's Tag holds the view, so the shared handlers OnLvCopy, OnSelectAll and
	    /// OnRecipientLvPopup can find their target. OnRecipientLvPopup depends on Copy staying at
	    /// index 0.
	    /// </summary>
	    private void SetupRecipientView(ListView view)
	    {
            ContextMenu menu = new ContextMenu();
            menu.MenuItems.Add(new MenuItem("&Copy", OnLvCopy, Shortcut.CtrlC));
            menu.MenuItems.Add(new MenuItem("-"));
            menu.MenuItems.Add(new MenuItem("Select &All", OnSelectAll, Shortcut.CtrlA));
            menu.Popup += OnRecipientLvPopup;
            menu.Tag = view;
            view.ContextMenu = menu;
            view.KeyUp += OnLvKeyUp;
	    }
            
        /// <summary>
        /// Gives Ctrl+C and Ctrl+A the same effect as the menu items. Senders that are not list
        /// views are ignored.
        /// </summary>
        private void OnLvKeyUp(object sender, KeyEventArgs e)
        {
            ListView view = sender as ListView;
            if (view == null)
                return;

            KeyStroke key = KeyStroke.FromKeyEventArgs(e);
            if (key.Equals(new KeyStroke("Ctrl+C")))
            {
                CopyItemsToClipboard(view);
            }
            else if (key.Equals(new KeyStroke("Ctrl+A")))
            {
                SelectAllItems(view);
            }
        }

	    /// <summary>
	    /// Must run once, before UpdateView or ShowError is invoked, because both use the
	    /// controllers created here. Recipient views get 2 and the attachments view 5 as the second
	    /// controller argument.
	    /// </summary>
	    public PreviewPaneUpdate Init(IUserMessage userMessage, ISynchronizeInvoke invoker)
	    {
            log.Debug("Init");
            this.attachmentsListView.DoubleBuffered = true;
		    this.ccListView.DoubleBuffered = true;
		    this.bccListView.DoubleBuffered = true;
		    this.toListView.DoubleBuffered = true;
		    
            ieController = new IEController(browser, userMessage);
		    toController = new PreviewPaneListViewController(toListView, 2, toPanel, invoker);
			ccController = new PreviewPaneListViewController(ccListView, 2, ccPanel, invoker);
			bccController = new PreviewPaneListViewController(bccListView, 2, bccPanel, invoker);
			attachmentsController = new PreviewPaneListViewController(attachmentsListView, 5, attachmentsPanel, invoker);

            InitHScrollRemovers();

            return new PreviewPaneUpdate(UpdateView, ShowError);
	    }

        /// <summary>
        /// Only hands the two buttons to the folder actions; this class attaches no click handlers
        /// to them.
        /// </summary>
        public void AddControls(DistributionFolderActions folderActions)
        {
            folderActions.UpdateDistribution.AddControl(new BtnActionControl(updateStatusButton));
            folderActions.EditDistribution.AddControl(new BtnActionControl(modifyButton));
            
        }	    

        /// <summary>
        /// Reading Handle forces each list view's window to be created if it does not exist yet.
        /// </summary>
        private void InitHScrollRemovers()
        {
            this.hscrollRemovers.Add(new HScrollbarRemover(toListView.Handle));
            this.hscrollRemovers.Add(new HScrollbarRemover(ccListView.Handle));
            this.hscrollRemovers.Add(new HScrollbarRemover(bccListView.Handle));
            this.hscrollRemovers.Add(new HScrollbarRemover(attachmentsListView.Handle));
        }

	    /// <summary>
	    /// A null info returns at once, so the previous contents and currentInfo stay. The subject
	    /// box is shifted right of the modifications sign only when the distribution is modified
	    /// locally: with the designer's 15-pixel sign it starts at 25, otherwise at 6.
	    /// </summary>
	    private void UpdateDisplayedData(IDistributionInfo info)
	    {
            if (info == null)
                return;
            currentInfo = info;
			
			subject.Text = info.Subject;
            subject.Left = info.IsModifiedLocally ? unsavedModsSign.Width + 10 : 6;
            unsavedModsSign.Visible = info.IsModifiedLocally;
			modificationsToolTip.Active = info.IsModifiedLocally;
            if (info.IsModifiedLocally)
			{
                String modMessage = TOOLTIP_PREFIX + info.LocalModifications.ToString();
                modificationsToolTip.SetToolTip(unsavedModsSign, modMessage);
			}

            // The server message is converted before the browser controller receives it;
            // messageView then gets the browser together with the secure-message value.
            ieController.SetBodyText(MessageBodyProcessor.ConvertMessageFromServer(info.Message));
	        messageView.SetNewContents(browser, info.SecureMessage);

            password.Text = CollectionUtils.Is.NullOrEmpty(info.Password) ? NA : info.Password;

            notifyValue.Text = info.Notify ? NOTIFY_ON_LABEL : NOTIFY_OFF_LABEL;

            // Recipient items are built with the expiration type, while attachment items get the
            // file icon list instead.
            toController.SetupItems(helper.ViewItems(info.Recipients.To, info.ExpirationType));
            ccController.SetupItems(helper.ViewItems(info.Recipients.Cc, info.ExpirationType));
            bccController.SetupItems(helper.ViewItems(info.Recipients.Bcc, info.ExpirationType));
            attachmentsController.SetupItems(helper.ViewItems(info.Attachments.AsList, icons));
	    }


        /// <summary>
        /// Exceptions are only logged at debug level and swallowed, so Dispose still goes on to
        /// release the components and call the base class.
        /// </summary>
        private void DoDispose()
        {
            try
            {
                DisposeHScrollRemovers();

                Safe.Dispose(toController);
                Safe.Dispose(ccController);
                Safe.Dispose(bccController);
                Safe.Dispose(attachmentsController);
                Safe.Dispose(ieController);

                log.Debug("End Dispose");
            }
            catch (Exception e)
            {
                log.Debug( "Error while disposing", e);
            } 
        }

        private void DisposeHScrollRemovers()
        {
            foreach (HScrollbarRemover remover in this.hscrollRemovers)
            {
                remover.ReleaseHandle();
            }
        }
        
        /// <summary>
        /// Falls back to currentInfo when the error has no distribution. If both are null, the
        /// layout still receives null and UpdateDisplayedData returns without changes.
        /// </summary>
        private void ShowError(DistributionErrorArgs args)
        {
            using (LockUpdate())
            {
                layoutManager.UpdateLayoutOnError((args.Distribution == null ? currentInfo : args.Distribution), args.Error.Message);
                UpdateDisplayedData((args.Distribution == null ? currentInfo : args.Distribution));    
            }
        }
		
        /// <summary>
        /// The layout is updated before the data so the fields are filled into the arrangement the
        /// layout manager has chosen for this info.
        /// </summary>
        private void UpdateView(IDistributionInfo info)
        {
            using (LockUpdate())
            {
                this.layoutManager.UpdateLayout(info);
                UpdateDisplayedData(info);
            }
        }

        /// <summary>
        /// A hidden pane gets a no-op lock; otherwise a LockUpdateSession on this control is
        /// returned, and the callers' using block disposes it.
        /// </summary>
        private IDisposable LockUpdate()
        {
            if (!this.Visible)
                return new EmptyUpdateLock();
            return new LockUpdateSession(this);
        }

        private class EmptyUpdateLock : IDisposable
        {
            public void Dispose()
            {
            }
        }

        /// <summary>
        /// Paints a two-tone line along the panel's bottom edge through a Graphics taken from the
        /// window handle. For a 696x44 panel the dark rectangle is (8, 38, 684, 2) and the light
        /// one is (8, 39, 684, 1). The light one is drawn second, so row 38 ends up dark and row 39
        /// light.
        /// </summary>
        private void DrawBevelLine(Control panel)
        {
            using (Graphics graphics = Graphics.FromHwnd(panel.Handle))
            {
                Brush outerBrush = new SolidBrush(SystemColors.ControlDark);
                Brush innerBrush = new SolidBrush(SystemColors.ControlLightLight);
                Rectangle topRectangle = TopRectangle(panel);
                Rectangle bottomRectangle = BottomRectangle(panel);
                graphics.FillRectangle(outerBrush, topRectangle);
                graphics.FillRectangle(innerBrush, bottomRectangle);
            }
        }


        /// <summary>
        /// Invalidating the whole panel makes the next Paint draw the line again at the new bottom
        /// edge after a resize.
        /// </summary>
        private void EraseBeveleLine(Control control)
        {
            control.Invalidate();
        }

        private static Rectangle BottomRectangle(Control panel)
        {
            return new Rectangle(8, panel.Height - 5, panel.Width - 12, 1);
        }


        private static Rectangle TopRectangle(Control panel)
        {
            return new Rectangle(8, panel.Height - 6, panel.Width - 12, 2);
        }


        private void Panel_Paint(object sender, PaintEventArgs e)
        {
            DrawBevelLine((Control) sender);
        }

        
        /// <summary>
        /// Joins the Text of each selected item followed by a space. Selecting "a" and "b" gives "a
        /// b ", and no selection gives "". Passing true to SetDataObject keeps the data after the
        /// application exits. Clipboard exceptions are swallowed.
        /// </summary>
        private void CopyItemsToClipboard(ListView list)
        {
            string text = "";
            foreach (ListViewItem item in list.Items)
            {
                if (item.Selected)
                    text += item.Text + " ";
            }
            try
            {
                Clipboard.SetDataObject(text, true);
            }
            catch (Exception)
            {
            }
        }

        
        private void SelectAllItems(ListView list)
        {
            foreach (ListViewItem item in list.Items)
            {
                item.Selected = true;
            }
        }
        
        
        private void OnCopyAttachments(object sender, EventArgs e)
        {
            CopyItemsToClipboard(attachmentsListView);
        }

        
        private void OnSelectAllAttachments(object sender, EventArgs e)
        {
            SelectAllItems(attachmentsListView);
        }

        
        private void OnViewFullAttachmentPath(object sender, EventArgs e)
        {
            ShowFullPath();
        }


        /// <summary>
        /// Acts on the focused item, not the selection. Items without a Tag are skipped, and any
        /// other Tag type would fail the IAttachment cast.
        /// </summary>
        private void ShowFullPath()
        {
            ListViewItem item = attachmentsListView.FocusedItem;
            if ((item == null) || (item.Tag == null))
                return;
            IAttachment attachment = (IAttachment) item.Tag;
            IAttachmentPathDialog dialog = new AttachmentPathDialog();
            dialog.Show(attachment, GetAttachmentPath);
        }

        private String GetAttachmentPath(IAttachment attachment)
        {
            return folderController.RetrieveAttachmentFullPath(currentInfo, attachment);
        }

        
        /// <summary>
        /// Copy is enabled only while the view has a selection; the menu Tag is assumed to be a
        /// list view.
        /// </summary>
        private void OnRecipientLvPopup(object sender, EventArgs e)
        {
            ContextMenu menu = sender as ContextMenu;
            if (menu == null)
                return;
            ListView view = menu.Tag as ListView;
            view.ContextMenu.MenuItems[0].Enabled = view.SelectedItems.Count > 0;
        }

        
        /// <summary>
        /// Show Full Path needs exactly one selected attachment; Copy needs at least one.
        /// </summary>
        private void OnPopupAttachmentsCtxMenu(object sender, EventArgs e)
        {
            attachmentsLVCtxShowFullPathMenuItem.Enabled = attachmentsListView.SelectedItems.Count == 1;
            attachmentsLVCtxCopyMenuItem.Enabled = attachmentsListView.SelectedItems.Count > 0;
        }

        private void OnResizePanel(object sender, EventArgs e)
        {
            EraseBeveleLine((Panel) sender);
        }

        /// <summary>
        /// Activating an attachment opens the same full-path dialog as the menu item.
        /// </summary>
        private void AttachmentsActivate(object sender, EventArgs e)
        {
            ShowFullPath();
        }

        private void OnLvCopy(object sender, EventArgs e)
        {
            ListView list = GetListview(sender as MenuItem);
            if (list == null)
                return;

            CopyItemsToClipboard(list);
        }

        /// <summary>
        /// A menu item's Parent is the context menu whose Tag was set in SetupRecipientView. Items
        /// from menus without such a Tag give null, and the callers then do nothing.
        /// </summary>
        private static ListView GetListview(MenuItem item)
        {
            if (item == null)
                return null;
            return item.Parent.Tag as ListView;
        }

        private void OnSelectAll(object sender, EventArgs e)
        {
            ListView list = GetListview(sender as MenuItem);
            if (list == null)
                return;

            SelectAllItems(list);

        }
        #region Windows Form Designer generated code

        /// <summary>
        /// The custom teardown runs first, whatever the disposing flag, before the components
        /// container and the base control are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            DoDispose();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panels docked Top are stacked from the last added to the first. That puts errorPanel
        /// at the top, then subject, To, Cc, Bcc, attachments and password/notify, with
        /// browserPanel filling the rest. Changing the Controls.Add order therefore changes this
        /// vertical order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (PreviewPane));
            this.backgroundPanel = new NORSALIO.Common.GUI.DoubleBufferedPanel();
            this.foregroundPanel = new NORSALIO.Common.GUI.DoubleBufferedPanel();
            this.browserPanel = new System.Windows.Forms.Panel();
            this.browser = new AxSHDocVw.AxWebBrowser();
            this.messageView = new NORSALIO.Outlook.MyDistrib.PreviewPane.MessageView();
            this.passwordWithNotifyPanel = new System.Windows.Forms.Panel();
            this.passwordPanel = new System.Windows.Forms.Panel();
            this.password = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.notifyPanel = new System.Windows.Forms.Panel();
            this.notifyLabel = new System.Windows.Forms.Label();
            this.notifyValue = new System.Windows.Forms.Label();
            this.attachmentsPanel = new NORSALIO.Common.GUI.DoubleBufferedPanel();
            this.attachmentsLabel = new System.Windows.Forms.Label();
            this.attachmentsListView = new NORSALIO.Common.GUI.DoubleBufferedListView();
            this.attachmentsLVCtxMenu = new System.Windows.Forms.ContextMenu();
            this.attachmentsLVCtxShowFullPathMenuItem = new System.Windows.Forms.MenuItem();
            this.separator5 = new System.Windows.Forms.MenuItem();
            this.attachmentsLVCtxCopyMenuItem = new System.Windows.Forms.MenuItem();
            this.separator4 = new System.Windows.Forms.MenuItem();
            this.attachmentsLVCtxSelectAllMenuItem = new System.Windows.Forms.MenuItem();
            this.bccPanel = new NORSALIO.Common.GUI.DoubleBufferedPanel();
            this.bccListView = new NORSALIO.Common.GUI.DoubleBufferedListView();
            this.bccLabel = new System.Windows.Forms.Label();
            this.ccPanel = new NORSALIO.Common.GUI.DoubleBufferedPanel();
            this.ccListView = new NORSALIO.Common.GUI.DoubleBufferedListView();
            this.ccLabel = new System.Windows.Forms.Label();
            this.toPanel = new NORSALIO.Common.GUI.DoubleBufferedPanel();
            this.toLabel = new System.Windows.Forms.Label();
            this.toListView = new NORSALIO.Common.GUI.DoubleBufferedListView();
            this.subjectPanel = new System.Windows.Forms.Panel();
            this.unsavedModsSign = new System.Windows.Forms.PictureBox();
            this.subject = new System.Windows.Forms.TextBox();
            this.modifyButton = new System.Windows.Forms.Button();
            this.updateStatusButton = new System.Windows.Forms.Button();
            this.errorPanel = new System.Windows.Forms.Panel();
            this.errorLabel = new System.Windows.Forms.Label();
            this.errorImageList = new System.Windows.Forms.ImageList(this.components);
            this.fileIconsImageList = new System.Windows.Forms.ImageList(this.components);
            this.collectionImages = new System.Windows.Forms.ImageList(this.components);
            this.modificationsToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.buttonsTooltip = new System.Windows.Forms.ToolTip(this.components);
            this.backgroundPanel.SuspendLayout();
            this.foregroundPanel.SuspendLayout();
            this.browserPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.browser)).BeginInit();
            this.passwordWithNotifyPanel.SuspendLayout();
            this.passwordPanel.SuspendLayout();
            this.notifyPanel.SuspendLayout();
            this.attachmentsPanel.SuspendLayout();
            this.bccPanel.SuspendLayout();
            this.ccPanel.SuspendLayout();
            this.toPanel.SuspendLayout();
            this.subjectPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.unsavedModsSign)).BeginInit();
            this.errorPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundPanel
            // 
            this.backgroundPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte) (149)), ((System.Byte) (149)), ((System.Byte) (149)));
            this.backgroundPanel.Controls.Add(this.foregroundPanel);
            this.backgroundPanel.DoubleBuffered = false;
            this.backgroundPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backgroundPanel.Location = new System.Drawing.Point(0, 0);
            this.backgroundPanel.Margin = new System.Windows.Forms.Padding(0);
            this.backgroundPanel.Name = "backgroundPanel";
            this.backgroundPanel.Padding = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.backgroundPanel.Size = new System.Drawing.Size(704, 520);
            this.backgroundPanel.TabIndex = 0;
            // 
            // foregroundPanel
            // 
            this.foregroundPanel.BackColor = System.Drawing.SystemColors.Control;
            this.foregroundPanel.Controls.Add(this.browserPanel);
            this.foregroundPanel.Controls.Add(this.passwordWithNotifyPanel);
            this.foregroundPanel.Controls.Add(this.attachmentsPanel);
            this.foregroundPanel.Controls.Add(this.bccPanel);
            this.foregroundPanel.Controls.Add(this.ccPanel);
            this.foregroundPanel.Controls.Add(this.toPanel);
            this.foregroundPanel.Controls.Add(this.subjectPanel);
            this.foregroundPanel.Controls.Add(this.errorPanel);
            this.foregroundPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.foregroundPanel.DoubleBuffered = false;
            this.foregroundPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.foregroundPanel.Location = new System.Drawing.Point(3, 5);
            this.foregroundPanel.Name = "foregroundPanel";
            this.foregroundPanel.Size = new System.Drawing.Size(698, 512);
            this.foregroundPanel.TabIndex = 0;
            // 
            // browserPanel
            // 
            this.browserPanel.Controls.Add(this.browser);
            this.browserPanel.Controls.Add(this.messageView);
            this.browserPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browserPanel.Location = new System.Drawing.Point(0, 289);
            this.browserPanel.Name = "browserPanel";
            this.browserPanel.Size = new System.Drawing.Size(696, 221);
            this.browserPanel.TabIndex = 7;
            // 
            // browser
            // 
            this.browser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browser.Enabled = true;
            this.browser.Location = new System.Drawing.Point(0, 0);
            this.browser.OcxState = ((System.Windows.Forms.AxHost.State) (resources.GetObject("browser.OcxState")));
            this.browser.Size = new System.Drawing.Size(696, 221);
            this.browser.TabIndex = 0;
            // 
            // messageView
            // 
            this.messageView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageView.Location = new System.Drawing.Point(0, 0);
            this.messageView.Name = "messageView";
            this.messageView.Size = new System.Drawing.Size(696, 221);
            this.messageView.TabIndex = 0;
            // 
            // passwordWithNotifyPanel
            // 
            this.passwordWithNotifyPanel.Controls.Add(this.passwordPanel);
            this.passwordWithNotifyPanel.Controls.Add(this.notifyPanel);
            this.passwordWithNotifyPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.passwordWithNotifyPanel.Location = new System.Drawing.Point(0, 257);
            this.passwordWithNotifyPanel.Name = "passwordWithNotifyPanel";
            this.passwordWithNotifyPanel.Size = new System.Drawing.Size(696, 32);
            this.passwordWithNotifyPanel.TabIndex = 5;
            // 
            // passwordPanel
            // 
            this.passwordPanel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                              | System.Windows.Forms.AnchorStyles.Right));
            this.passwordPanel.Controls.Add(this.password);
            this.passwordPanel.Controls.Add(this.passwordLabel);
            this.passwordPanel.Location = new System.Drawing.Point(0, 0);
            this.passwordPanel.Name = "passwordPanel";
            this.passwordPanel.Size = new System.Drawing.Size(349, 32);
            this.passwordPanel.TabIndex = 5;
            // 
            // password
            // 
            this.password.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                         | System.Windows.Forms.AnchorStyles.Right));
            this.password.BackColor = System.Drawing.SystemColors.Control;
            this.password.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.password.Location = new System.Drawing.Point(108, 8);
            this.password.Name = "password";
            this.password.ReadOnly = true;
            this.password.Size = new System.Drawing.Size(233, 13);
            this.password.TabIndex = 1;
            // 
            // passwordLabel
            // 
            this.passwordLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                                                              System.Drawing.GraphicsUnit.Point, ((System.Byte) (204)));
            this.passwordLabel.Location = new System.Drawing.Point(6, 8);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(84, 12);
            this.passwordLabel.TabIndex = 0;
            this.passwordLabel.Text = "Password:";
            // 
            // notifyPanel
            // 
            this.notifyPanel.Controls.Add(this.notifyLabel);
            this.notifyPanel.Controls.Add(this.notifyValue);
            this.notifyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.notifyPanel.Location = new System.Drawing.Point(0, 0);
            this.notifyPanel.Name = "notifyPanel";
            this.notifyPanel.Size = new System.Drawing.Size(696, 32);
            this.notifyPanel.TabIndex = 6;
            // 
            // notifyLabel
            // 
            this.notifyLabel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.notifyLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                                                            System.Drawing.GraphicsUnit.Point, ((System.Byte) (204)));
            this.notifyLabel.Location = new System.Drawing.Point(346, 0);
            this.notifyLabel.Name = "notifyLabel";
            this.notifyLabel.Size = new System.Drawing.Size(94, 29);
            this.notifyLabel.TabIndex = 0;
            this.notifyLabel.Text = "Notifications:";
            this.notifyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // notifyValue
            // 
            this.notifyValue.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.notifyValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular,
                                                            System.Drawing.GraphicsUnit.Point, ((System.Byte) (204)));
            this.notifyValue.Location = new System.Drawing.Point(445, 7);
            this.notifyValue.Name = "notifyValue";
            this.notifyValue.Size = new System.Drawing.Size(250, 15);
            this.notifyValue.TabIndex = 1;
            this.notifyValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // attachmentsPanel
            // 
            this.attachmentsPanel.Controls.Add(this.attachmentsLabel);
            this.attachmentsPanel.Controls.Add(this.attachmentsListView);
            this.attachmentsPanel.DoubleBuffered = false;
            this.attachmentsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.attachmentsPanel.Location = new System.Drawing.Point(0, 213);
            this.attachmentsPanel.Name = "attachmentsPanel";
            this.attachmentsPanel.Size = new System.Drawing.Size(696, 44);
            this.attachmentsPanel.TabIndex = 4;
            this.attachmentsPanel.SizeChanged += new System.EventHandler(this.OnResizePanel);
            this.attachmentsPanel.Resize += new System.EventHandler(this.OnResizePanel);
            this.attachmentsPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel_Paint);
            // 
            // attachmentsLabel
            // 
            this.attachmentsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                                                                 System.Drawing.GraphicsUnit.Point, ((System.Byte) (204)));
            this.attachmentsLabel.Location = new System.Drawing.Point(6, 4);
            this.attachmentsLabel.Name = "attachmentsLabel";
            this.attachmentsLabel.Size = new System.Drawing.Size(81, 12);
            this.attachmentsLabel.TabIndex = 0;
            this.attachmentsLabel.Text = "Attachments:";
            // 
            // attachmentsListView
            // 
            this.attachmentsListView.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                                    | System.Windows.Forms.AnchorStyles.Right));
            this.attachmentsListView.AutoArrange = false;
            this.attachmentsListView.BackColor = System.Drawing.SystemColors.Control;
            this.attachmentsListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.attachmentsListView.ContextMenu = this.attachmentsLVCtxMenu;
            this.attachmentsListView.DoubleBuffered = false;
            this.attachmentsListView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline,
                                                                    System.Drawing.GraphicsUnit.Point, ((System.Byte) (204)));
            this.attachmentsListView.LabelWrap = false;
            this.attachmentsListView.Location = new System.Drawing.Point(89, 4);
            this.attachmentsListView.Name = "attachmentsListView";
            this.attachmentsListView.ShowItemToolTips = true;
            this.attachmentsListView.Size = new System.Drawing.Size(596, 29);
            this.attachmentsListView.TabIndex = 1;
            this.attachmentsListView.UseCompatibleStateImageBehavior = false;
            this.attachmentsListView.View = System.Windows.Forms.View.SmallIcon;
            this.attachmentsListView.ItemActivate += new System.EventHandler(this.AttachmentsActivate);
            // 
            // attachmentsLVCtxMenu
            // 
            this.attachmentsLVCtxMenu.MenuItems.AddRange(new MenuItem[]
                                                             {
                                                                 this.attachmentsLVCtxShowFullPathMenuItem,
                                                                 this.separator5,
                                                                 this.attachmentsLVCtxCopyMenuItem,
                                                                 this.separator4,
                                                                 this.attachmentsLVCtxSelectAllMenuItem
                                                             });
            this.attachmentsLVCtxMenu.Popup += new System.EventHandler(this.OnPopupAttachmentsCtxMenu);
            // 
            // attachmentsLVCtxShowFullPathMenuItem
            // 
            this.attachmentsLVCtxShowFullPathMenuItem.DefaultItem = true;
            this.attachmentsLVCtxShowFullPathMenuItem.Enabled = false;
            this.attachmentsLVCtxShowFullPathMenuItem.Index = 0;
            this.attachmentsLVCtxShowFullPathMenuItem.Text = "Show Full &Path...";
            this.attachmentsLVCtxShowFullPathMenuItem.Click += new System.EventHandler(this.OnViewFullAttachmentPath);
            // 
            // separator5
            // 
            this.separator5.Index = 1;
            this.separator5.Text = "-";
            // 
            // attachmentsLVCtxCopyMenuItem
            // 
            this.attachmentsLVCtxCopyMenuItem.Enabled = false;
            this.attachmentsLVCtxCopyMenuItem.Index = 2;
            this.attachmentsLVCtxCopyMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            this.attachmentsLVCtxCopyMenuItem.Text = "&Copy";
            this.attachmentsLVCtxCopyMenuItem.Click += new System.EventHandler(this.OnCopyAttachments);
            // 
            // separator4
            // 
            this.separator4.Index = 3;
            this.separator4.Text = "-";
            // 
            // attachmentsLVCtxSelectAllMenuItem
            // 
            this.attachmentsLVCtxSelectAllMenuItem.Index = 4;
            this.attachmentsLVCtxSelectAllMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
            this.attachmentsLVCtxSelectAllMenuItem.Text = "Select &All";
            this.attachmentsLVCtxSelectAllMenuItem.Click += new System.EventHandler(this.OnSelectAllAttachments);
            // 
            // bccPanel
            // 
            this.bccPanel.Controls.Add(this.bccListView);
            this.bccPanel.Controls.Add(this.bccLabel);
            this.bccPanel.DoubleBuffered = false;
            this.bccPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.bccPanel.Location = new System.Drawing.Point(0, 169);
            this.bccPanel.Name = "bccPanel";
            this.bccPanel.Size = new System.Drawing.Size(696, 44);
            this.bccPanel.TabIndex = 3;
            this.bccPanel.SizeChanged += new System.EventHandler(this.OnResizePanel);
            this.bccPanel.Resize += new System.EventHandler(this.OnResizePanel);
            this.bccPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel_Paint);
            // 
            // bccListView
            // 
            this.bccListView.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                            | System.Windows.Forms.AnchorStyles.Right));
            this.bccListView.AutoArrange = false;
            this.bccListView.BackColor = System.Drawing.SystemColors.Control;
            this.bccListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.bccListView.DoubleBuffered = false;
            this.bccListView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline,
                                                            System.Drawing.GraphicsUnit.Point, ((System.Byte) (204)));
            this.bccListView.LabelWrap = false;
            this.bccListView.Location = new System.Drawing.Point(89, 4);
            this.bccListView.Name = "bccListView";
            this.bccListView.ShowItemToolTips = true;
            this.bccListView.Size = new System.Drawing.Size(596, 29);
            this.bccListView.TabIndex = 1;
            this.bccListView.UseCompatibleStateImageBehavior = false;
            this.bccListView.View = System.Windows.Forms.View.SmallIcon;
            // 
            // bccLabel
            // 
            this.bccLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                                                         System.Drawing.GraphicsUnit.Point, ((System.Byte) (204)));
            this.bccLabel.Location = new System.Drawing.Point(6, 5);
            this.bccLabel.Name = "bccLabel";
            this.bccLabel.Size = new System.Drawing.Size(29, 12);
            this.bccLabel.TabIndex = 0;
            this.bccLabel.Text = "Bcc:";
            // 
            // ccPanel
            // 
            this.ccPanel.Controls.Add(this.ccListView);
            this.ccPanel.Controls.Add(this.ccLabel);
            this.ccPanel.DoubleBuffered = false;
            this.ccPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ccPanel.Location = new System.Drawing.Point(0, 125);
            this.ccPanel.Name = "ccPanel";
            this.ccPanel.Size = new System.Drawing.Size(696, 44);
            this.ccPanel.TabIndex = 2;
            this.ccPanel.SizeChanged += new System.EventHandler(this.OnResizePanel);
            this.ccPanel.Resize += new System.EventHandler(this.OnResizePanel);
            this.ccPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel_Paint);
            // 
            // ccListView
            // 
            this.ccListView.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                            | System.Windows.Forms.AnchorStyles.Right));
            this.ccListView.AutoArrange = false;
            this.ccListView.BackColor = System.Drawing.SystemColors.Control;
            this.ccListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ccListView.DoubleBuffered = false;
            this.ccListView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline,
                                                            System.Drawing.GraphicsUnit.Point, ((System.Byte) (204)));
            this.ccListView.LabelWrap = false;
            this.ccListView.Location = new System.Drawing.Point(89, 4);
            this.ccListView.Name = "ccListView";
            this.ccListView.ShowItemToolTips = true;
            this.ccListView.Size = new System.Drawing.Size(596, 29);
            this.ccListView.TabIndex = 1;
            this.ccListView.UseCompatibleStateImageBehavior = false;
            this.ccListView.View = System.Windows.Forms.View.SmallIcon;
            // 
            // ccLabel
            // 
            this.ccLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                                                         System.Drawing.GraphicsUnit.Point, ((System.Byte) (204)));
            this.ccLabel.Location = new System.Drawing.Point(6, 3);
            this.ccLabel.Name = "ccLabel";
            this.ccLabel.Size = new System.Drawing.Size(29, 12);
            this.ccLabel.TabIndex = 0;
            this.ccLabel.Text = "Cc:";
            // 
            // toPanel
            // 
            this.toPanel.Controls.Add(this.toLabel);
            this.toPanel.Controls.Add(this.toListView);
            this.toPanel.DoubleBuffered = false;
            this.toPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.toPanel.Location = new System.Drawing.Point(0, 81);
            this.toPanel.Name = "toPanel";
            this.toPanel.Size = new System.Drawing.Size(696, 44);
            this.toPanel.TabIndex = 1;
            this.toPanel.SizeChanged += new System.EventHandler(this.OnResizePanel);
            this.toPanel.Resize += new System.EventHandler(this.OnResizePanel);
            this.toPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.Panel_Paint);
            // 
            // toLabel
            // 
            this.toLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                                                        System.Drawing.GraphicsUnit.Point, ((System.Byte) (204)));
            this.toLabel.Location = new System.Drawing.Point(6, 3);
            this.toLabel.Name = "toLabel";
            this.toLabel.Size = new System.Drawing.Size(29, 12);
            this.toLabel.TabIndex = 0;
            this.toLabel.Text = "To:";
            // 
            // toListView
            // 
            this.toListView.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                            | System.Windows.Forms.AnchorStyles.Right));
            this.toListView.AutoArrange = false;
            this.toListView.BackColor = System.Drawing.SystemColors.Control;
            this.toListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.toListView.DoubleBuffered = false;
            this.toListView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline,
                                                           System.Drawing.GraphicsUnit.Point, ((System.Byte) (204)));
            this.toListView.LabelWrap = false;
            this.toListView.Location = new System.Drawing.Point(89, 4);
            this.toListView.Name = "toListView";
            this.toListView.ShowItemToolTips = true;
            this.toListView.Size = new System.Drawing.Size(596, 29);
            this.toListView.TabIndex = 1;
            this.toListView.UseCompatibleStateImageBehavior = false;
            this.toListView.View = System.Windows.Forms.View.SmallIcon;
            // 
            // subjectPanel
            // 
            this.subjectPanel.Controls.Add(this.unsavedModsSign);
            this.subjectPanel.Controls.Add(this.subject);
            this.subjectPanel.Controls.Add(this.modifyButton);
            this.subjectPanel.Controls.Add(this.updateStatusButton);
            this.subjectPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.subjectPanel.Location = new System.Drawing.Point(0, 38);
            this.subjectPanel.Name = "subjectPanel";
            this.subjectPanel.Size = new System.Drawing.Size(696, 43);
            this.subjectPanel.TabIndex = 0;
            // 
            // unsavedModsSign
            // 
            this.unsavedModsSign.Image = ((System.Drawing.Image) (resources.GetObject("unsavedModsSign.Image")));
            this.unsavedModsSign.Location = new System.Drawing.Point(6, 6);
            this.unsavedModsSign.Name = "unsavedModsSign";
            this.unsavedModsSign.Size = new System.Drawing.Size(15, 14);
            this.unsavedModsSign.TabIndex = 3;
            this.unsavedModsSign.TabStop = false;
            this.modificationsToolTip.SetToolTip(this.unsavedModsSign, "Modifications has been made");
            // 
            // subject
            // 
            this.subject.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                                                          | System.Windows.Forms.AnchorStyles.Left)
                                                                         | System.Windows.Forms.AnchorStyles.Right));
            this.subject.BackColor = System.Drawing.SystemColors.Control;
            this.subject.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.subject.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold,
                                                        System.Drawing.GraphicsUnit.Point, ((System.Byte) (204)));
            this.subject.Location = new System.Drawing.Point(27, 3);
            this.subject.Multiline = true;
            this.subject.Name = "subject";
            this.subject.ReadOnly = true;
            this.subject.Size = new System.Drawing.Size(476, 35);
            this.subject.TabIndex = 0;
            // 
            // modifyButton
            // 
            this.modifyButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.modifyButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (204)));
            this.modifyButton.ForeColor = System.Drawing.Color.Black;
            this.modifyButton.Location = new System.Drawing.Point(611, 11);
            this.modifyButton.Name = "modifyButton";
            this.modifyButton.Size = new System.Drawing.Size(75, 23);
            this.modifyButton.TabIndex = 2;
            this.modifyButton.Text = "&Modify";
            this.buttonsTooltip.SetToolTip(this.modifyButton, "Edit distribution");
            // 
            // updateStatusButton
            // 
            this.updateStatusButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.updateStatusButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (204)));
            this.updateStatusButton.Location = new System.Drawing.Point(515, 11);
            this.updateStatusButton.Name = "updateStatusButton";
            this.updateStatusButton.Size = new System.Drawing.Size(88, 23);
            this.updateStatusButton.TabIndex = 1;
            this.updateStatusButton.Text = "&Update Status";
            this.buttonsTooltip.SetToolTip(this.updateStatusButton, "Reload distribution details from server");
            // 
            // errorPanel
            // 
            this.errorPanel.Controls.Add(this.errorLabel);
            this.errorPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.errorPanel.Location = new System.Drawing.Point(0, 0);
            this.errorPanel.Name = "errorPanel";
            this.errorPanel.Size = new System.Drawing.Size(696, 38);
            this.errorPanel.TabIndex = 0;
            // 
            // errorLabel
            // 
            this.errorLabel.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                                                            | System.Windows.Forms.AnchorStyles.Left)
                                                                           | System.Windows.Forms.AnchorStyles.Right));
            this.errorLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.errorLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) (204)));
            this.errorLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.errorLabel.ImageIndex = 0;
            this.errorLabel.ImageList = this.errorImageList;
            this.errorLabel.Location = new System.Drawing.Point(6, 5);
            this.errorLabel.Name = "errorLabel";
            this.errorLabel.Size = new System.Drawing.Size(684, 27);
            this.errorLabel.TabIndex = 0;
            this.errorLabel.Text = "      Error loading distribution details from the Relaybox server. Click \"Update Status\" to reload the distribution details from server.";
            this.errorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // errorImageList
            // 
            this.errorImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer) (resources.GetObject("errorImageList.ImageStream")));
            this.errorImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.errorImageList.Images.SetKeyName(0, "");
            // 
            // fileIconsImageList
            // 
            this.fileIconsImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.fileIconsImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.fileIconsImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // collectionImages
            // 
            this.collectionImages.ImageStream = ((System.Windows.Forms.ImageListStreamer) (resources.GetObject("collectionImages.ImageStream")));
            this.collectionImages.TransparentColor = System.Drawing.Color.Transparent;
            this.collectionImages.Images.SetKeyName(0, "");
            this.collectionImages.Images.SetKeyName(1, "UncollectedIcon.gif");
            // 
            // modificationsToolTip
            // 
            this.modificationsToolTip.Active = false;
            this.modificationsToolTip.AutomaticDelay = 0;
            this.modificationsToolTip.ShowAlways = true;
            // 
            // PreviewPane
            // 
            this.Controls.Add(this.backgroundPanel);
            this.Name = "PreviewPane";
            this.Size = new System.Drawing.Size(704, 520);
            this.backgroundPanel.ResumeLayout(false);
            this.foregroundPanel.ResumeLayout(false);
            this.browserPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.browser)).EndInit();
            this.passwordWithNotifyPanel.ResumeLayout(false);
            this.passwordPanel.ResumeLayout(false);
            this.passwordPanel.PerformLayout();
            this.notifyPanel.ResumeLayout(false);
            this.attachmentsPanel.ResumeLayout(false);
            this.bccPanel.ResumeLayout(false);
            this.ccPanel.ResumeLayout(false);
            this.toPanel.ResumeLayout(false);
            this.subjectPanel.ResumeLayout(false);
            this.subjectPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.unsavedModsSign)).EndInit();
            this.errorPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
