/*
 * A WinForms user control that shows one sent distribution: its subject, message, password,
 * notification setting, To, Cc and Bcc recipients and attachments. The constructor builds the
 * controls, binds the image lists, gives each recipient list its own context menu and creates the
 * layout manager over the section panels. Init must run before any Show call with a distribution,
 * because it creates the list-view controllers that UpdateDisplayedData fills. Show goes through
 * UpdateView, which first lets the layout manager arrange the panels and then writes the values
 * into them. Section panels draw a bevel line along their bottom edge and repaint when resized.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;

using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.Common.Distribution;
using NORSALIO.Distribution;
using NORSALIO.WS;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.Actions.ActionControls;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using CollectionUtils = NORSALIO.Common.CollectionUtils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.PreviewPane
{
	public class PreviewPane : UserControl, IPreviewPaneInit, IPreviewPaneUpdate
	{
		#region Member variables
		/// <summary>
		/// Set by Init. Used by ShowDetails to open the focused attachment.
		/// </summary>
		private IAttachmentDetails showDetails;
		private static readonly ILog log = LogManager.GetLogger(typeof(PreviewPane));

		/// <summary>
		/// These four stay null until Init creates them, so UpdateDisplayedData depends on Init
		/// having run first.
		/// </summary>
		private ISentThruListViewController toController;
		private ISentThruListViewController ccController;
		private ISentThruListViewController attachmentsController;
		private ISentThruListViewController bccController;

		/// <summary>
		/// Built in the constructor from fileIconsImageList and passed to the attachment item
		/// builder.
		/// </summary>
		private NORSALIO.Common.GUI.IconExtractors.ImageLists.DotNetImageList icons = null;
		/// <summary>
		/// The last distribution written to the view. It stays unchanged while the pane is hidden,
		/// because UpdateView does nothing then.
		/// </summary>
		private TransferManager.Distribution.ISentDistribution current = null;

		private IPreviewPaneLayoutManager layoutManager;
		#endregion

		#region Designer variables
		private System.ComponentModel.IContainer components;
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
		private Panel passwordWithNotifyPanel;
		private DoubleBufferedPanel attachmentsPanel;
		private DoubleBufferedPanel ccPanel;
		private DoubleBufferedPanel bccPanel;
		private DoubleBufferedPanel toPanel;
		private Panel subjectPanel;
		private Label errorLabel;
		private ImageList errorImageList;
		private Panel errorPanel;
		private ContextMenu attachmentsLVCtxMenu;
		private MenuItem separator4;
		private MenuItem separator5;
		private MenuItem copyAttachmentLabelMenuItem;
		private MenuItem selectAllAttachmentsMenuItem;
		private MenuItem showAttachmentDetailsMenuItem;
		private ToolTip buttonsTooltip;
		private Panel notifyPanel;
		#endregion

		const string NOTIFY_ON_LABEL = "Notify me when the file(s) have been collected";
		const string NOTIFY_OFF_LABEL = "Turned Off";
		const string NA = "N/A";

		public PreviewPane()
		{
			log.Debug("Constructor");
			InitializeComponent();

			// Each recipient view shares collectionImages. The attachments view gets
			// fileIconsImageList.
			BindImageLists();
			
			// Each view gets its own menu whose Tag points back at the view, so the shared static
			// handlers can find their list.
			SetupRecipientView(toListView);
			SetupRecipientView(bccListView);
			SetupRecipientView(ccListView);

			// The attachments view keeps its designer context menu and only gets the keyboard
			// shortcuts here.
			attachmentsListView.KeyUp += OnLvKeyUp;

			layoutManager = new PreviewPaneLayoutManager();
			layoutManager.Init(new PreviewPaneLayoutControls(this.foregroundPanel, this.toPanel, this.ccPanel, this.bccPanel, this.attachmentsPanel, this.errorPanel, this.browserPanel));

			// This must follow InitializeComponent, which sets the list's BackColor to
			// SystemColors.Control.
			this.fileIconsImageList.TransparentColor = this.attachmentsListView.BackColor;
			this.icons = DotNetImageList.Adapt(this.fileIconsImageList);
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
		/// OnRecipientLvPopup relies on Copy being the item at index 0.
		/// </summary>
		private static void SetupRecipientView(ListView view)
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
		/// Handles Ctrl+C and Ctrl+A on key release for all four lists. Senders that are not a
		/// ListView are ignored.
		/// </summary>
		private static void OnLvKeyUp(object sender, KeyEventArgs e)
		{
			ListView list = sender as ListView;
			if (list == null) return;
			
			KeyStroke stroke = KeyStroke.FromKeyEventArgs(e);
			if (stroke.Equals(new KeyStroke("Ctrl+C")))
			{
				CopyItemsToClipboard(list);
			}
			else if (stroke.Equals(new KeyStroke("Ctrl+A")))
			{
				SelectAllItems(list);
			}
		}

		/// <summary>
		/// Each controller gets its list view, its hosting panel and the invoker. All four get a
		/// padding of 15.
		/// </summary>
		public void Init(IUserMessage userMessage, ISynchronizeInvoke invoker, IAttachmentDetails attachmentDetails)
		{
			log.Debug("Init");
			showDetails = attachmentDetails;
			attachmentsListView.DoubleBuffered = true;
			ccListView.DoubleBuffered = true;
			bccListView.DoubleBuffered = true;
			toListView.DoubleBuffered = true;
			
			messageView.Init(userMessage);
			toController = new SentThruListViewController(toListView, 2, this.toPanel, invoker);
			toController.Padding = 15;
			ccController = new SentThruListViewController(ccListView, 2, this.ccPanel, invoker);
			ccController.Padding = 15;
			bccController = new SentThruListViewController(bccListView, 2, this.bccPanel, invoker);
			bccController.Padding = 15;
			attachmentsController = new SentThruListViewController(attachmentsListView, 5, this.attachmentsPanel, invoker);
			attachmentsController.Padding = 15;
		}

		/// <summary>
		/// The buttons are handed to the folder actions, so those actions drive the buttons from
		/// then on.
		/// </summary>
		public void AddControls(DistributionFolderActions folderActions)
		{
			folderActions.UpdateCurrentDistribution.AddControl(new BtnActionControl(this.updateStatusButton));
			folderActions.EditCurrentDistribution.AddControl(new BtnActionControl(this.modifyButton));
		}
		
		/// <summary>
		/// A null distribution leaves both the display and current unchanged. An empty password
		/// shows "N/A". A true Notify flag shows NOTIFY_ON_LABEL, and false shows "Turned Off". The
		/// recipient items are built with the expiry flag. The attachment items are built with the
		/// adapted icon list.
		/// </summary>
		private void UpdateDisplayedData(TransferManager.Distribution.ISentDistribution info)
		{
			if (info == null) return;
			current = info;
			subject.Text = info.Subject;
			messageView.SetNewContents(info.Message, info.SecureMessage);
			password.Text = CollectionUtils.Is.NullOrEmpty(info.Password) ? NA : info.Password;
			notifyValue.Text = info.Notify ? NOTIFY_ON_LABEL : NOTIFY_OFF_LABEL;
			toController.SetupItems(SentThruListViewHelper.ViewItems(info.Recipients.To, info.IsExpired), true);
			ccController.SetupItems(SentThruListViewHelper.ViewItems(info.Recipients.Cc, info.IsExpired), true);
			bccController.SetupItems(SentThruListViewHelper.ViewItems(info.Recipients.Bcc, info.IsExpired), true);
			attachmentsController.SetupItems(SentThruListViewHelper.ViewItems(info.Attachments.AsList, this.icons, false), true);
		}

		/// <summary>
		/// Any exception here is logged and swallowed, so Dispose still reaches components and the
		/// base class.
		/// </summary>
		private void DoDispose()
		{
			try
			{
				Safe.Dispose(toController);
				Safe.Dispose(ccController);
				Safe.Dispose(bccController);
				Safe.Dispose(attachmentsController);
				log.Debug("End Dispose");
			}
			catch (Exception e)
			{
				log.Debug("Error while disposing", e);
			}
		}

		#region Overrides
		/// <summary>
		/// DoDispose runs whether or not disposing is true.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			DoDispose();
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		public TransferManager.Distribution.ISentDistribution DisplayedDistribution
		{
			get { return current; }
		}

		#region Public Functions
		public void Show(TransferManager.Distribution.ISentDistribution distribution)
		{
			UpdateView(distribution, null);
		}

		public void Show(NORSALIO.Distribution.DistributionErrorArgs<TransferManager.Distribution.ISentDistribution> args)
		{
			UpdateView(args.Distro, args.Error);
		}

		/// <summary>
		/// If the control is disposing, disposed or hidden, the call does nothing. The lock covers
		/// both the layout and the data steps, so the panels are arranged before their contents
		/// change.
		/// </summary>
		private void UpdateView(TransferManager.Distribution.ISentDistribution distribution, Exception error)
		{
			if (this.Disposing || this.IsDisposed) return;
			if (this.Visible)
			{
				using (new LockUpdateSession(this))
				{
					if (error != null)
					{
						layoutManager.UpdateLayoutOnError(distribution, error.Message);
					}
					else
					{
						layoutManager.UpdateLayout(distribution);
					}
					UpdateDisplayedData(distribution);
				}
			}
		}
		#endregion
		#region Event processing

		/// <summary>
		/// Example with a 696x44 panel: the top rectangle is (8,38,684,2) and the bottom one is
		/// (8,39,684,1). The light fill is drawn second and covers row 39, which leaves a dark row
		/// 38 above a light row 39.
		/// </summary>
		private static void DrawBevelLine(Control panel)
		{
			using (Graphics g = Graphics.FromHwnd(panel.Handle))
			{
				Brush darkBrush = new SolidBrush(SystemColors.ControlDark);
				Brush lightBrush = new SolidBrush(SystemColors.ControlLightLight);

				Rectangle topRect = TopRectangle(panel);
				Rectangle bottomRect = BottomRectangle(panel);

				g.FillRectangle(darkBrush, topRect);
				g.FillRectangle(lightBrush, bottomRect);
			}
		}

		/// <summary>
		/// Invalidate forces a full repaint, so a line drawn at the old height is cleared and then
		/// redrawn at the new bottom.
		/// </summary>
		private static void EraseBeveleLine(Control control)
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
		/// <summary>
		/// This draws on a Graphics taken from the panel handle instead of the one in the event
		/// arguments.
		/// </summary>
		private static void Panel_Paint(object sender, PaintEventArgs e)
		{
			DrawBevelLine((Control)sender);
		}

		private static void CopyItemsToClipboard(ListView list)
		{
			ListViewUtils.CopySelectedItemsToClipboard(list);
		}

		private static void SelectAllItems(ListView list)
		{
			ListViewUtils.SelectAllItems(list);
		}

		private void OnCopyAttachments(object sender, EventArgs e)
		{
			CopyItemsToClipboard(attachmentsListView);
		}

		private void OnSelectAllAttachments(object sender, EventArgs e)
		{
			SelectAllItems(attachmentsListView);
		}

		private void OnViewAttachmentDetails(object sender, EventArgs e)
		{
			ShowDetails();
		}

		/// <summary>
		/// The focused item is used rather than the selection. Items without a Tag are ignored, and
		/// a Tag is cast to IAttachment.
		/// </summary>
		private void ShowDetails()
		{
			ListViewItem item = attachmentsListView.FocusedItem;
			if (item != null && item.Tag != null)
			{
				showDetails.ShowAttachmentDetails((IAttachment)item.Tag);
			}
		}

		/// <summary>
		/// Copy is enabled only when something is selected. Select All stays enabled.
		/// </summary>
		private static void OnRecipientLvPopup(object sender, EventArgs e)
		{
			ContextMenu menu = sender as ContextMenu;
			if (menu == null) return;
			ListView list = (ListView)menu.Tag;
			list.ContextMenu.MenuItems[0].Enabled = list.SelectedItems.Count > 0;
		}

		/// <summary>
		/// Details need exactly one selected item. Copy needs at least one.
		/// </summary>
		private void OnPopupAttachmentsCtxMenu(object sender, EventArgs e)
		{
			showAttachmentDetailsMenuItem.Enabled = attachmentsListView.SelectedItems.Count == 1;
			copyAttachmentLabelMenuItem.Enabled = attachmentsListView.SelectedItems.Count > 0;
		}

		private static void OnResizePanel(object sender, EventArgs e)
		{
			EraseBeveleLine((Panel)sender);
		}

		private void AttachmentsActivate(object sender, EventArgs e)
		{
			ShowDetails();
		}

		private static void OnLvCopy(object sender, EventArgs e)
		{
			ListView list = GetListview(sender as MenuItem);
			if (list == null) return;
			CopyItemsToClipboard(list);
		}

		/// <summary>
		/// Parent is the ContextMenu that SetupRecipientView tagged with its list view.
		/// </summary>
		private static ListView GetListview(MenuItem item)
		{
			if (item == null) return null;
			else return item.Parent.Tag as ListView;
		}

		private static void OnSelectAll(object sender, EventArgs e)
		{
			ListView list = GetListview(sender as MenuItem);
			if (list == null) return;
			
			SelectAllItems(list);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Top-docked panels stack starting from the last one added. This puts errorPanel at the
		/// top, followed by subject, To, Cc, Bcc, attachments and password, and browserPanel fills
		/// whatever space remains.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewPane));
			this.backgroundPanel = new DoubleBufferedPanel();
			this.foregroundPanel = new DoubleBufferedPanel();
			this.browserPanel = new System.Windows.Forms.Panel();
			this.messageView = new MessageView();
			this.passwordWithNotifyPanel = new System.Windows.Forms.Panel();
			this.passwordPanel = new System.Windows.Forms.Panel();
			this.password = new System.Windows.Forms.TextBox();
			this.passwordLabel = new System.Windows.Forms.Label();
			this.notifyLabel = new System.Windows.Forms.Label();
			this.notifyValue = new System.Windows.Forms.Label();
			this.attachmentsPanel = new DoubleBufferedPanel();
			this.attachmentsLabel = new System.Windows.Forms.Label();
			this.attachmentsListView = new DoubleBufferedListView();
			this.attachmentsLVCtxMenu = new System.Windows.Forms.ContextMenu();
			this.showAttachmentDetailsMenuItem = new System.Windows.Forms.MenuItem();
			this.separator5 = new System.Windows.Forms.MenuItem();
			this.copyAttachmentLabelMenuItem = new System.Windows.Forms.MenuItem();
			this.separator4 = new System.Windows.Forms.MenuItem();
			this.selectAllAttachmentsMenuItem = new System.Windows.Forms.MenuItem();
			this.ccPanel = new DoubleBufferedPanel();
			this.ccListView = new DoubleBufferedListView();
			this.ccLabel = new System.Windows.Forms.Label();
			this.bccPanel = new DoubleBufferedPanel();
			this.bccListView = new DoubleBufferedListView();
			this.bccLabel = new System.Windows.Forms.Label();
			this.toPanel = new DoubleBufferedPanel();
			this.toLabel = new System.Windows.Forms.Label();
			this.toListView = new DoubleBufferedListView();
			this.subjectPanel = new System.Windows.Forms.Panel();
			this.subject = new System.Windows.Forms.TextBox();
			this.modifyButton = new System.Windows.Forms.Button();
			this.updateStatusButton = new System.Windows.Forms.Button();
			this.errorPanel = new System.Windows.Forms.Panel();
			this.errorLabel = new System.Windows.Forms.Label();
			this.errorImageList = new System.Windows.Forms.ImageList(this.components);
			this.fileIconsImageList = new System.Windows.Forms.ImageList(this.components);
			this.collectionImages = new System.Windows.Forms.ImageList(this.components);
			this.buttonsTooltip = new System.Windows.Forms.ToolTip(this.components);
			this.notifyPanel = new System.Windows.Forms.Panel();
			this.backgroundPanel.SuspendLayout();
			this.foregroundPanel.SuspendLayout();
			this.browserPanel.SuspendLayout();
			this.passwordWithNotifyPanel.SuspendLayout();
			this.passwordPanel.SuspendLayout();
			this.attachmentsPanel.SuspendLayout();
			this.ccPanel.SuspendLayout();
			this.bccPanel.SuspendLayout();
			this.toPanel.SuspendLayout();
			this.subjectPanel.SuspendLayout();
			this.errorPanel.SuspendLayout();
			this.notifyPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// backgroundPanel
			// 
			this.backgroundPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(149)))), ((int)(((byte)(149)))), ((int)(((byte)(149)))));
			this.backgroundPanel.Controls.Add(this.foregroundPanel);
			this.backgroundPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.backgroundPanel.DoubleBuffered = false;
			this.backgroundPanel.Location = new System.Drawing.Point(0, 0);
			this.backgroundPanel.Margin = new System.Windows.Forms.Padding(0);
			this.backgroundPanel.Name = "backgroundPanel";
			this.backgroundPanel.Padding = new System.Windows.Forms.Padding(3, 5, 3, 3);
			this.backgroundPanel.Size = new System.Drawing.Size(704, 499);
			this.backgroundPanel.TabIndex = 0;
			// 
			// foregroundPanel
			// 
			this.foregroundPanel.BackColor = System.Drawing.SystemColors.Control;
			this.foregroundPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.foregroundPanel.Controls.Add(this.browserPanel);
			this.foregroundPanel.Controls.Add(this.passwordWithNotifyPanel);
			this.foregroundPanel.Controls.Add(this.attachmentsPanel);
			this.foregroundPanel.Controls.Add(this.bccPanel);
			this.foregroundPanel.Controls.Add(this.ccPanel);
			this.foregroundPanel.Controls.Add(this.toPanel);
			this.foregroundPanel.Controls.Add(this.subjectPanel);
			this.foregroundPanel.Controls.Add(this.errorPanel);
			this.foregroundPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.foregroundPanel.DoubleBuffered = false;
			this.foregroundPanel.Location = new System.Drawing.Point(3, 5);
			this.foregroundPanel.Name = "foregroundPanel";
			this.foregroundPanel.Size = new System.Drawing.Size(698, 491);
			this.foregroundPanel.TabIndex = 0;
			// 
			// browserPanel
			// 
			this.browserPanel.Controls.Add(this.messageView);
			this.browserPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.browserPanel.Location = new System.Drawing.Point(0, 289);
			this.browserPanel.Name = "browserPanel";
			this.browserPanel.Size = new System.Drawing.Size(696, 200);
			this.browserPanel.TabIndex = 7;
			// 
			// messageView
			// 
			this.messageView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.messageView.Location = new System.Drawing.Point(0, 0);
			this.messageView.Name = "messageView";
			this.messageView.Size = new System.Drawing.Size(696, 200);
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
			this.passwordPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.passwordPanel.Controls.Add(this.password);
			this.passwordPanel.Controls.Add(this.passwordLabel);
			this.passwordPanel.Location = new System.Drawing.Point(0, 0);
			this.passwordPanel.Name = "passwordPanel";
			this.passwordPanel.Size = new System.Drawing.Size(349, 32);
			this.passwordPanel.TabIndex = 5;
			// 
			// password
			// 
			this.password.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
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
			this.passwordLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.passwordLabel.Location = new System.Drawing.Point(6, 8);
			this.passwordLabel.Name = "passwordLabel";
			this.passwordLabel.Size = new System.Drawing.Size(84, 12);
			this.passwordLabel.TabIndex = 0;
			this.passwordLabel.Text = "Password:";
			// 
			// notifyLabel
			// 
			this.notifyLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.notifyLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.notifyLabel.Location = new System.Drawing.Point(-1, 1);
			this.notifyLabel.Name = "notifyLabel";
			this.notifyLabel.Size = new System.Drawing.Size(94, 29);
			this.notifyLabel.TabIndex = 0;
			this.notifyLabel.Text = "Notifications:";
			this.notifyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// notifyValue
			// 
			this.notifyValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.notifyValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.notifyValue.Location = new System.Drawing.Point(98, 7);
			this.notifyValue.Name = "notifyValue";
			this.notifyValue.Size = new System.Drawing.Size(250, 15);
			this.notifyValue.TabIndex = 1;
			this.notifyValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// attachmentsPanel
			// 
			this.attachmentsPanel.Controls.Add(this.attachmentsLabel);
			this.attachmentsPanel.Controls.Add(this.attachmentsListView);
			this.attachmentsPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.attachmentsPanel.DoubleBuffered = false;
			this.attachmentsPanel.Location = new System.Drawing.Point(0, 213);
			this.attachmentsPanel.MinimumSize = new System.Drawing.Size(100, 10);
			this.attachmentsPanel.Name = "attachmentsPanel";
			this.attachmentsPanel.Size = new System.Drawing.Size(696, 44);
			this.attachmentsPanel.TabIndex = 4;
			this.attachmentsPanel.Resize += new System.EventHandler(OnResizePanel);
			this.attachmentsPanel.Paint += new System.Windows.Forms.PaintEventHandler(Panel_Paint);
			this.attachmentsPanel.SizeChanged += new System.EventHandler(OnResizePanel);
			// 
			// attachmentsLabel
			// 
			this.attachmentsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.attachmentsLabel.Location = new System.Drawing.Point(6, 4);
			this.attachmentsLabel.Name = "attachmentsLabel";
			this.attachmentsLabel.Size = new System.Drawing.Size(81, 12);
			this.attachmentsLabel.AutoSize = true;
			this.attachmentsLabel.TabIndex = 0;
			this.attachmentsLabel.Text = "Attachments:";
			// 
			// attachmentsListView
			// 
			this.attachmentsListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.attachmentsListView.AutoArrange = false;
			this.attachmentsListView.BackColor = System.Drawing.SystemColors.Control;
			this.attachmentsListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.attachmentsListView.ContextMenu = this.attachmentsLVCtxMenu;
			this.attachmentsListView.DoubleBuffered = true;
			this.attachmentsListView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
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
			this.attachmentsLVCtxMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.showAttachmentDetailsMenuItem,
				this.separator5,
				this.copyAttachmentLabelMenuItem,
				this.separator4,
				this.selectAllAttachmentsMenuItem});
			this.attachmentsLVCtxMenu.Popup += new System.EventHandler(this.OnPopupAttachmentsCtxMenu);
			// 
			// showAttachmentDetailsMenuItem
			// 
			this.showAttachmentDetailsMenuItem.DefaultItem = true;
			this.showAttachmentDetailsMenuItem.Enabled = false;
			this.showAttachmentDetailsMenuItem.Index = 0;
			this.showAttachmentDetailsMenuItem.Text = "&Show Attachment Details...";
			this.showAttachmentDetailsMenuItem.Click += new System.EventHandler(this.OnViewAttachmentDetails);
			// 
			// separator5
			// 
			this.separator5.Index = 1;
			this.separator5.Text = "-";
			// 
			// copyAttachmentLabelMenuItem
			// 
			this.copyAttachmentLabelMenuItem.Enabled = false;
			this.copyAttachmentLabelMenuItem.Index = 2;
			this.copyAttachmentLabelMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this.copyAttachmentLabelMenuItem.Text = "&Copy";
			this.copyAttachmentLabelMenuItem.Click += new System.EventHandler(this.OnCopyAttachments);
			// 
			// separator4
			// 
			this.separator4.Index = 3;
			this.separator4.Text = "-";
			// 
			// selectAllAttachmentsMenuItem
			// 
			this.selectAllAttachmentsMenuItem.Index = 4;
			this.selectAllAttachmentsMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			this.selectAllAttachmentsMenuItem.Text = "Select &All";
			this.selectAllAttachmentsMenuItem.Click += new System.EventHandler(this.OnSelectAllAttachments);
			// 
			// bccPanel
			// 
			this.bccPanel.Controls.Add(this.bccListView);
			this.bccPanel.Controls.Add(this.bccLabel);
			this.bccPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.bccPanel.DoubleBuffered = false;
			this.bccPanel.Location = new System.Drawing.Point(0, 169);
			this.bccPanel.MinimumSize = new System.Drawing.Size(100, 10);
			this.bccPanel.Name = "bccPanel";
			this.bccPanel.Size = new System.Drawing.Size(696, 44);
			this.bccPanel.TabIndex = 3;
			this.bccPanel.Resize += new System.EventHandler(OnResizePanel);
			this.bccPanel.Paint += new System.Windows.Forms.PaintEventHandler(Panel_Paint);
			this.bccPanel.SizeChanged += new System.EventHandler(OnResizePanel);
			// 
			// bccListView
			// 
			this.bccListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.bccListView.AutoArrange = false;
			this.bccListView.BackColor = System.Drawing.SystemColors.Control;
			this.bccListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.bccListView.DoubleBuffered = true;
			this.bccListView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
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
			this.bccLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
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
			this.ccPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.ccPanel.DoubleBuffered = false;
			this.ccPanel.Location = new System.Drawing.Point(0, 125);
			this.ccPanel.MinimumSize = new System.Drawing.Size(100, 10);
			this.ccPanel.Name = "ccPanel";
			this.ccPanel.Size = new System.Drawing.Size(696, 44);
			this.ccPanel.TabIndex = 2;
			this.ccPanel.Resize += new System.EventHandler(OnResizePanel);
			this.ccPanel.Paint += new System.Windows.Forms.PaintEventHandler(Panel_Paint);
			this.ccPanel.SizeChanged += new System.EventHandler(OnResizePanel);
			// 
			// ccListView
			// 
			this.ccListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.ccListView.AutoArrange = false;
			this.ccListView.BackColor = System.Drawing.SystemColors.Control;
			this.ccListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ccListView.DoubleBuffered = true;
			this.ccListView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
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
			this.ccLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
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
			this.toPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.toPanel.DoubleBuffered = false;
			this.toPanel.Location = new System.Drawing.Point(0, 81);
			this.toPanel.MinimumSize = new System.Drawing.Size(100, 10);
			this.toPanel.Name = "toPanel";
			this.toPanel.Size = new System.Drawing.Size(696, 44);
			this.toPanel.TabIndex = 1;
			this.toPanel.Resize += new System.EventHandler(OnResizePanel);
			this.toPanel.Paint += new System.Windows.Forms.PaintEventHandler(Panel_Paint);
			this.toPanel.SizeChanged += new System.EventHandler(OnResizePanel);
			// 
			// toLabel
			// 
			this.toLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.toLabel.Location = new System.Drawing.Point(6, 3);
			this.toLabel.Name = "toLabel";
			this.toLabel.Size = new System.Drawing.Size(29, 12);
			this.toLabel.TabIndex = 0;
			this.toLabel.Text = "To:";
			// 
			// toListView
			// 
			this.toListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.toListView.AutoArrange = false;
			this.toListView.BackColor = System.Drawing.SystemColors.Control;
			this.toListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.toListView.DoubleBuffered = true;
			this.toListView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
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
			this.subjectPanel.Controls.Add(this.subject);
			this.subjectPanel.Controls.Add(this.modifyButton);
			this.subjectPanel.Controls.Add(this.updateStatusButton);
			this.subjectPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.subjectPanel.Location = new System.Drawing.Point(0, 38);
			this.subjectPanel.Name = "subjectPanel";
			this.subjectPanel.Size = new System.Drawing.Size(696, 43);
			this.subjectPanel.TabIndex = 0;
			// 
			// subject
			// 
			this.subject.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.subject.BackColor = System.Drawing.SystemColors.Control;
			this.subject.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.subject.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.subject.Location = new System.Drawing.Point(6, 3);
			this.subject.Multiline = true;
			this.subject.Name = "subject";
			this.subject.ReadOnly = true;
			this.subject.Size = new System.Drawing.Size(503, 35);
			this.subject.TabIndex = 0;
			// 
			// modifyButton
			// 
			this.modifyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.modifyButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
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
			this.updateStatusButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.updateStatusButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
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
			this.errorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.errorLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.errorLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.errorLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.errorLabel.ImageIndex = 0;
			this.errorLabel.ImageList = this.errorImageList;
			this.errorLabel.Location = new System.Drawing.Point(6, 5);
			this.errorLabel.Name = "errorLabel";
			this.errorLabel.Size = new System.Drawing.Size(684, 27);
			this.errorLabel.TabIndex = 0;
			this.errorLabel.Text = "      Error loading distribution details from the Thru server. Click \"Update Status\" to reload the distribution details from server.";
			this.errorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// errorImageList
			// 
			this.errorImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("errorImageList.ImageStream")));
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
			this.collectionImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("collectionImages.ImageStream")));
			this.collectionImages.TransparentColor = System.Drawing.Color.Transparent;
			this.collectionImages.Images.SetKeyName(0, "");
			this.collectionImages.Images.SetKeyName(1, "UncollectedIcon.gif");
			// 
			// notifyPanel
			// 
			this.notifyPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.notifyPanel.Controls.Add(this.notifyLabel);
			this.notifyPanel.Controls.Add(this.notifyValue);
			this.notifyPanel.Location = new System.Drawing.Point(347, 0);
			this.notifyPanel.Name = "notifyPanel";
			this.notifyPanel.Size = new System.Drawing.Size(349, 32);
			this.notifyPanel.TabIndex = 6;
			// 
			// PreviewPane
			// 
			this.Controls.Add(this.backgroundPanel);
			this.Name = "PreviewPane";
			this.Size = new System.Drawing.Size(704, 499);
			this.backgroundPanel.ResumeLayout(false);
			this.foregroundPanel.ResumeLayout(false);
			this.browserPanel.ResumeLayout(false);
			this.passwordWithNotifyPanel.ResumeLayout(false);
			this.passwordPanel.ResumeLayout(false);
			this.passwordPanel.PerformLayout();
			this.attachmentsPanel.ResumeLayout(false);
			this.bccPanel.ResumeLayout(false);
			this.ccPanel.ResumeLayout(false);
			this.toPanel.ResumeLayout(false);
			this.subjectPanel.ResumeLayout(false);
			this.subjectPanel.PerformLayout();
			this.errorPanel.ResumeLayout(false);
			this.notifyPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
