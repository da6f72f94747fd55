/*
 * Shows a window for editing a distribution that has already been sent. The window has a read-only
 * header with the subject and the sent and expiration dates, To, Cc and Bcc recipient lists, an
 * expiration picker, a read-only password, attachments and a message view. The constructor gets
 * seven controllers from a factory, builds the controls, and then Init gives each controller the
 * controls it drives, so the controllers and controls must both exist before Init runs. After
 * construction, callers wire behaviour through InitActions, InitStateChangedNotificationsCollector
 * and the ActionActivated setter, and fill the fixed fields through InitInvariableInformation. The
 * form's own key handling covers only Ctrl+Enter and Escape.
 */
using NORSALIO;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.Actions.ActionControls;
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.AddRecipient;
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.DistributionModifications;
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails.Commands;
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.PreviewPane;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CollectionUtils = NORSALIO.Common.CollectionUtils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails
{
	/// <summary>
	/// The window members of IEditDistributionDetailsForm are implemented explicitly and forward to
	/// the Form base, so callers holding only the interface reach them through it. The interface
	/// must inherit IFormLayoutParameters, because that interface is implemented here without being
	/// listed.
	/// </summary>
	public class EditDistributionDetailsForm : Form, IEditDistributionDetailsForm
	{
		/// <summary>
		/// There is one recipient panel per recipient type, and Init passes each to the matching
		/// controller. Field initializers run before the constructor body, so these panels exist
		/// when Init calls Configure.
		/// </summary>
		private AddRecipientPanel toRecipientPanel = new AddRecipientPanel();
		private AddRecipientPanel ccRecipientPanel = new AddRecipientPanel();
		private AddRecipientPanel bccRecipientPanel = new AddRecipientPanel();
		/// <summary>
		/// Dispose disposes this panel explicitly, which it does not do for the three recipient
		/// panels.
		/// </summary>
		private DistributionModificationsPanel distributionModificationsPanel = new DistributionModificationsPanel();

		private IAttachmentsListViewController attachmentsListViewController;
		private IDistributionModificationsController distributionModificationsController;
		private IExpirationDateController expirationDateController;
		private IStatusBarController statusBarController;
		private IRecipientsListViewController recipientsBccController;
		private IRecipientsListViewController recipientsCcController;
		private IRecipientsListViewController recipientsToController;
		/// <summary>
		/// Holds the handler currently attached to five controllers, so the ActionActivated setter
		/// can detach it before attaching a replacement.
		/// </summary>
		private Action<IUndoableAction> actionActivated;

		private MessageView messageView;
		private MenuStrip menuStrip;
		private ToolStrip toolStrip;
		private RoundedPanel panel;
		private TextBox textBoxSentDate;
		private Label labelSent;
		private PictureBox pictureBoxLogo;
		private TextBox textBoxExpirationDate;
		private Label labelPanelExpires;
		private StatusStrip statusStrip;
		private Label labelTo;
		private Label labelCc;
		private Label labelBcc;
		private Label labelExpires;
		private Label labelAttach;
		private Button buttonAddTo;
		private Button buttonAddCc;
		private Button buttonAddBcc;
		private DoubleBufferedListView listViewTo;
		private DoubleBufferedListView listViewCc;
		private DateTimePicker dateTimePicker;
		private Button buttonExpireNow;
		private Label labelPassword;
		private TextBox textBoxPasswordValue;
		private ToolStripMenuItem toolStripFile;
		private ToolStripMenuItem toolStripEditGroup;
		private ToolStripMenuItem toolStripHelpGroup;
		private DoubleBufferedPanel panelTo;
		private DoubleBufferedPanel panelCc;
		private DoubleBufferedPanel panelBcc;
		private DoubleBufferedListView listViewBcc;
		private ImageList recipientsIconsImageList;
		private ToolStripStatusLabel statusBarMessage;
		private ToolStripStatusLabel expiredDistroLabel;
		private ToolStripStatusLabel detailsLabel;
		private ToolStripStatusLabel toolStripStatusLabel2;
		private ImageList attachmentsIconsImageList;
		private DoubleBufferedListView listViewAttach;
		private DoubleBufferedPanel attachPanel;
		private DoubleBufferedPanel distroInfoPanelContainer;
		private DoubleBufferedPanel AttachDoubleBufferedPanel;
		private TextBox textBoxSubject;
		private ToolStripMenuItem thruHelpMenuItem;
		private ToolStripMenuItem saveThruAndCloseMenuItem;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem closeMenuItem;
		private ToolStripMenuItem undoMenuItem;
		private ToolStripSeparator toolStripMenuItem2;
		private ToolStripMenuItem copyMenuItem;
		private ToolStripSeparator toolStripMenuItem3;
		private ToolStripMenuItem selectAllMenuItem;
		private ToolStripSeparator toolStripMenuItem4;
		private ToolStripMenuItem removeMenuItem;
		private ToolStripMenuItem aboutMenuItem;
		private ToolStripButton saveThruAndCloseButton;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton undoButton;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton copyButton;
		private ToolStripMenuItem dssssToolStripMenuItem;
		private ToolStripMenuItem aaaToolStripMenuItem;
		private ToolStripMenuItem aaaToolStripMenuItem1;
		private ToolStripMenuItem aaaToolStripMenuItem2;
		private ContextMenuStrip contextMenu;
		private ToolStripMenuItem contextCopyItem;
		private ToolStripSeparator toolStripMenuItem7;
		private ToolStripMenuItem contextRemoveItem;
		private ToolStripSeparator toolStripMenuItem6;
		private ToolStripMenuItem contextSelectAll;
		private ContextMenuStrip attachmentsContextMenu;
		private ToolStripMenuItem showAttachmentDetailsMenuItem;
		private ToolStripSeparator separator5;
		private ToolStripMenuItem copyAttachmentLabelMenuItem;
		private ToolStripSeparator separator4;
		private ToolStripMenuItem selectAllAttachmentsMenuItem;
		private ToolStripMenuItem removeAttachmentMenuItem;
		private ToolStripSeparator menuItem2;
		private IContainer components = null;

		/// <summary>
		/// Controllers are fetched first because Init calls Init on each of them. The factory is
		/// called once per recipient field, and each result is then bound to its own list in Init.
		/// </summary>
		public EditDistributionDetailsForm(IEditDistributionDetailsControllersFactory controllersFactory)
		{
			attachmentsListViewController = controllersFactory.GetAttachmentsListViewController();
			distributionModificationsController = controllersFactory.GetDistributionModificationsController();
			expirationDateController = controllersFactory.GetExpirationDateController();
			statusBarController = controllersFactory.GetStatusBarController();
			recipientsBccController = controllersFactory.GetRecipientsListViewController();
			recipientsCcController = controllersFactory.GetRecipientsListViewController();
			recipientsToController = controllersFactory.GetRecipientsListViewController();

			// InitializeComponent must run before Init, because Init passes controls such as
			// listViewAttach and dateTimePicker, which are null until InitializeComponent creates
			// them.
			InitializeComponent();
			Init();
		}

		private void Init()
		{
			toRecipientPanel.Configure(this);
			ccRecipientPanel.Configure(this);
			bccRecipientPanel.Configure(this);
			distributionModificationsPanel.Configure(this);

			messageView.SetTabIndexes( 1, 2, 3 );

			attachmentsListViewController.Init( listViewAttach, attachPanel, attachmentsIconsImageList );
			distributionModificationsController.Init( detailsLabel, this, statusStrip, distributionModificationsPanel );
			expirationDateController.Init( dateTimePicker, buttonExpireNow );
			statusBarController.Init( statusBarMessage, expiredDistroLabel );
			// Each recipients controller receives its own panel, list view, container, Add button
			// and RecipientType. All three share recipientsIconsImageList.
			recipientsBccController.Init( bccRecipientPanel, listViewBcc, panelBcc, recipientsIconsImageList, buttonAddBcc, NORSALIO.Distribution.RecipientUtils.RecipientType.BCC );
			recipientsCcController.Init( ccRecipientPanel, listViewCc, panelCc, recipientsIconsImageList, buttonAddCc, NORSALIO.Distribution.RecipientUtils.RecipientType.CC );
			recipientsToController.Init( toRecipientPanel, listViewTo, panelTo, recipientsIconsImageList, buttonAddTo, NORSALIO.Distribution.RecipientUtils.RecipientType.TO );
			// The About menu text is a format string with a "{0}" placeholder filled with the
			// product name. Changing the designer text without keeping the placeholder drops
			// the name from the menu.
			aboutMenuItem.Text = string.Format( aboutMenuItem.Text, Common.Product.Name );

			// With KeyPreview on, the form's KeyDown fires before the focused child control
			// handles the key, so Ctrl+Enter and Escape work wherever focus is.
			KeyPreview = true;
			KeyDown += new KeyEventHandler( HandleKeyDown );
		}

		/// <summary>
		/// Setting ActionActivated to null first detaches the handler from all five controllers
		/// before they are disposed. The controllers and the modifications panel are disposed
		/// whatever the value of disposing; only components checks the flag.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			ActionActivated = null;

			distributionModificationsPanel.Dispose();

			attachmentsListViewController.Dispose();
			distributionModificationsController.Dispose();
			expirationDateController.Dispose();
			statusBarController.Dispose();
			recipientsBccController.Dispose();
			recipientsCcController.Dispose();
			recipientsToController.Dispose();

			// components owns both image lists and both context menus, because InitializeComponent
			// creates them with it as their container.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Five read-only text controls are registered through ReadonlyControlActionHandler
		/// wrappers. The three recipient controllers, the attachments controller and the expiration
		/// controller are registered directly. The modifications and status bar controllers are not
		/// registered.
		/// </summary>
		public void InitStateChangedNotificationsCollector(IStateChangedNotificationsCollector collector)
		{
			collector.Subscribe( new ReadonlyControlActionHandler( messageView ) );
			collector.Subscribe( new ReadonlyControlActionHandler( textBoxExpirationDate ) );
			collector.Subscribe( new ReadonlyControlActionHandler( textBoxPasswordValue ) );
			collector.Subscribe( new ReadonlyControlActionHandler( textBoxSentDate ) );
			collector.Subscribe( new ReadonlyControlActionHandler( textBoxSubject ) );
			collector.Subscribe( recipientsToController );
			collector.Subscribe( recipientsCcController );
			collector.Subscribe( recipientsBccController );
			collector.Subscribe( attachmentsListViewController );
			collector.Subscribe( expirationDateController );
		}

		/// <summary>
		/// Binds each action to every menu item or button that triggers it. For example, Copy gets
		/// four controls: the Edit menu item, the toolbar button, the recipients context item and
		/// the attachment context item. Remove and SelectAll each get three, one from the Edit menu
		/// and one from each context menu.
		/// </summary>
		public void InitActions(EditDistributionDetailsActions actions)
		{
			actions.About.AddControl( new ToolStripItemActionControl( aboutMenuItem ) );
			actions.Close.AddControl( new ToolStripItemActionControl( closeMenuItem ) );
			actions.Copy.AddControl( new ToolStripItemActionControl( copyMenuItem ) );
			actions.Copy.AddControl( new ToolStripItemActionControl( copyButton ) );
			actions.Copy.AddControl( new ToolStripItemActionControl( contextCopyItem ) );
			actions.Copy.AddControl( new ToolStripItemActionControl( copyAttachmentLabelMenuItem ) );
			actions.Remove.AddControl( new ToolStripItemActionControl( removeMenuItem ) );
			actions.Remove.AddControl( new ToolStripItemActionControl( contextRemoveItem ) );
			actions.Remove.AddControl( new ToolStripItemActionControl( removeAttachmentMenuItem ) );
			actions.SaveThruAndClose.AddControl( new ToolStripItemActionControl( saveThruAndCloseMenuItem ) );
			actions.SaveThruAndClose.AddControl( new ToolStripItemActionControl( saveThruAndCloseButton ) );
			actions.SelectAll.AddControl( new ToolStripItemActionControl( selectAllMenuItem ) );
			actions.SelectAll.AddControl( new ToolStripItemActionControl( contextSelectAll ) );
			actions.SelectAll.AddControl( new ToolStripItemActionControl( selectAllAttachmentsMenuItem ) );
			actions.ThruHelp.AddControl( new ToolStripItemActionControl( thruHelpMenuItem ) );
			actions.Undo.AddControl( new ToolStripItemActionControl( undoMenuItem ) );
			actions.Undo.AddControl( new ToolStripItemActionControl( undoButton ) );
			actions.AttachmentDetails.AddControl( new ToolStripItemActionControl( showAttachmentDetailsMenuItem ) );
		}

		/// <summary>
		/// These accessors return the controllers created in the constructor, and those same
		/// instances are disposed when the form is disposed.
		/// </summary>
		public IAttachmentsListViewController AttachmentsListViewController
		{
			get { return attachmentsListViewController; }
		}

		public IDistributionModificationsController DistributionModificationsController
		{
			get { return distributionModificationsController; }
		}

		public IExpirationDateController ExpirationDateController
		{
			get { return expirationDateController; }
		}

		public IStatusBarController StatusBarController
		{
			get { return statusBarController; }
		}

		public IRecipientsListViewController RecipientsBccController
		{
			get { return recipientsBccController; }
		}

		public IRecipientsListViewController RecipientsCcController
		{
			get { return recipientsCcController; }
		}

		public IRecipientsListViewController RecipientsToController
		{
			get { return recipientsToController; }
		}

		/// <summary>
		/// The setter detaches the previous handler before storing and attaching the new one, so
		/// repeated sets never leave two handlers attached. For example, setting h1 and then h2
		/// removes h1 from all five controllers and adds h2, while setting null leaves none
		/// attached. The modifications and status bar controllers are not included.
		/// </summary>
		public Action<IUndoableAction> ActionActivated
		{
			set
			{
				if (actionActivated != null)
				{
					expirationDateController.ActionActivated -= actionActivated;
					recipientsToController.ActionActivated -= actionActivated;
					recipientsCcController.ActionActivated -= actionActivated;
					recipientsBccController.ActionActivated -= actionActivated;
					attachmentsListViewController.ActionActivated -= actionActivated;
				}
				actionActivated = value;
				if (actionActivated != null)
				{
					expirationDateController.ActionActivated += actionActivated;
					recipientsToController.ActionActivated += actionActivated;
					recipientsCcController.ActionActivated += actionActivated;
					recipientsBccController.ActionActivated += actionActivated;
					attachmentsListViewController.ActionActivated += actionActivated;
				}
			}
		}

		/// <summary>
		/// A null or empty subject becomes Strings.UNTITLED, both in the subject box and in the
		/// title. The title is the subject, then " - ", then EDIT_DISTRIBUTION_WINDOW_TITLE
		/// formatted with subject, sentDate and expirationDate as arguments {0}, {1} and {2}.
		/// </summary>
		public void InitInvariableInformation(string subject, string expirationDate, string sentDate, string publicMessage, string privateMessage, string password)
		{
			if ( CollectionUtils.Is.NullOrEmpty( subject ) )
				subject = Strings.UNTITLED;
			textBoxSubject.Text = subject;
			this.Text = subject + " - " + string.Format( Strings.EDIT_DISTRIBUTION_WINDOW_TITLE, subject, sentDate, expirationDate );
			textBoxExpirationDate.Text = expirationDate;
			textBoxSentDate.Text = sentDate;
			messageView.SetNewContents( publicMessage, privateMessage );
			textBoxPasswordValue.Text = password;
		}

		/// <summary>
		/// Inside explicit implementations like this one, a call such as this.Activate() binds to
		/// the public Form member and not back to the interface member, so none of these forwarders
		/// recurse.
		/// </summary>
		bool IEditDistributionDetailsForm.IsDisposed
		{
			get { return this.IsDisposed; }
		}

		void IEditDistributionDetailsForm.Activate()
		{
			this.Activate();
		}

		void IEditDistributionDetailsForm.Close()
		{
			this.Close();
		}

		void IEditDistributionDetailsForm.Hide()
		{
			this.Hide();
		}

		/// <summary>
		/// Forwards to Control.Invoke, which runs the delegate on the thread that owns the form's
		/// handle and returns its result; callers on other threads use this to reach the UI.
		/// </summary>
		object IEditDistributionDetailsForm.Invoke(Delegate method)
		{
			return this.Invoke( method );
		}

		bool IEditDistributionDetailsForm.Visible
		{
			get { return this.Visible; }
			set { this.Visible = value; }
		}

		/// <summary>
		/// Adding or removing a handler through the interface goes straight to the Form's own
		/// event, so the Form raises that same handler.
		/// </summary>
		event FormClosedEventHandler IEditDistributionDetailsForm.FormClosed
		{
			add { this.FormClosed += value; }
			remove { this.FormClosed -= value; }
		}

		event FormClosingEventHandler IEditDistributionDetailsForm.FormClosing
		{
			add { this.FormClosing += value; }
			remove { this.FormClosing -= value; }
		}

		event EventHandler IEditDistributionDetailsForm.SizeChanged
		{
			add { this.SizeChanged += value; }
			remove { this.SizeChanged -= value; }
		}

		event EventHandler IEditDistributionDetailsForm.Load
		{
			add { this.Load += value; }
			remove { this.Load -= value; }
		}

		/// <summary>
		/// These let a caller read and set the window's size, position and state through
		/// IFormLayoutParameters, applying each value directly to the Form.
		/// </summary>
		int IFormLayoutParameters.Height
		{
			get { return this.Height; }
			set { this.Height = value; }
		}

		int IFormLayoutParameters.Left
		{
			get { return this.Left; }
			set { this.Left = value; }
		}

		int IFormLayoutParameters.Top
		{
			get { return this.Top; }
			set { this.Top = value; }
		}

		int IFormLayoutParameters.Width
		{
			get { return this.Width; }
			set { this.Width = value; }
		}

		FormWindowState IFormLayoutParameters.WindowState
		{
			get { return this.WindowState; }
			set { this.WindowState = value; }
		}

		/// <summary>
		/// Repaints the rounded header panel immediately on every layout pass of the form.
		/// </summary>
		private void EditDistributionDetailsForm_Layout(object sender, LayoutEventArgs e)
		{
			panel.Refresh();
		}

		/// <summary>
		/// For Ctrl+Enter, SuppressKeyPress stops the Enter from reaching the focused control, and
		/// PerformClick raises the save button's Click as if it had been clicked. Enter without
		/// Ctrl falls through untouched. Escape calls Close, which still raises FormClosing for
		/// subscribers.
		/// </summary>
		private void HandleKeyDown(object sender, KeyEventArgs e)
		{
			switch ( e.KeyCode )
			{
				case Keys.Return:
					if (e.Control)
					{
						e.SuppressKeyPress = true;
						saveThruAndCloseButton.PerformClick();
					}
					break;
				case Keys.Escape:
					this.Close();
					break;
			}
		}

		/// <summary>
		/// Docked controls are laid out from the last added to the first. So statusStrip, menuStrip
		/// and toolStrip, added last, take the edges first; the Top panels then stack downward in
		/// reverse add order (header, To, Cc, Bcc, expiry, attachments); and messageView, added
		/// first with Fill, receives the remaining space. Changing the add order reorders the rows.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager( typeof( EditDistributionDetailsForm ) );
			this.menuStrip = new MenuStrip();
			this.toolStripFile = new ToolStripMenuItem();
			this.saveThruAndCloseMenuItem = new ToolStripMenuItem();
			this.toolStripMenuItem1 = new ToolStripSeparator();
			this.closeMenuItem = new ToolStripMenuItem();
			this.toolStripEditGroup = new ToolStripMenuItem();
			this.undoMenuItem = new ToolStripMenuItem();
			this.toolStripMenuItem2 = new ToolStripSeparator();
			this.copyMenuItem = new ToolStripMenuItem();
			this.toolStripMenuItem3 = new ToolStripSeparator();
			this.selectAllMenuItem = new ToolStripMenuItem();
			this.toolStripMenuItem4 = new ToolStripSeparator();
			this.removeMenuItem = new ToolStripMenuItem();
			this.toolStripHelpGroup = new ToolStripMenuItem();
			this.thruHelpMenuItem = new ToolStripMenuItem();
			this.aboutMenuItem = new ToolStripMenuItem();
			this.toolStrip = new ToolStrip();
			this.saveThruAndCloseButton = new ToolStripButton();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.undoButton = new ToolStripButton();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.copyButton = new ToolStripButton();
			this.statusStrip = new StatusStrip();
			this.statusBarMessage = new ToolStripStatusLabel();
			this.expiredDistroLabel = new ToolStripStatusLabel();
			this.toolStripStatusLabel2 = new ToolStripStatusLabel();
			this.detailsLabel = new ToolStripStatusLabel();
			this.recipientsIconsImageList = new ImageList( this.components );
			this.attachmentsIconsImageList = new ImageList( this.components );
			this.dssssToolStripMenuItem = new ToolStripMenuItem();
			this.aaaToolStripMenuItem = new ToolStripMenuItem();
			this.aaaToolStripMenuItem1 = new ToolStripMenuItem();
			this.aaaToolStripMenuItem2 = new ToolStripMenuItem();
			this.contextMenu = new ContextMenuStrip( this.components );
			this.contextCopyItem = new ToolStripMenuItem();
			this.toolStripMenuItem7 = new ToolStripSeparator();
			this.contextRemoveItem = new ToolStripMenuItem();
			this.toolStripMenuItem6 = new ToolStripSeparator();
			this.contextSelectAll = new ToolStripMenuItem();
			this.attachmentsContextMenu = new ContextMenuStrip( this.components );
			this.showAttachmentDetailsMenuItem = new ToolStripMenuItem();
			this.separator5 = new ToolStripSeparator();
			this.copyAttachmentLabelMenuItem = new ToolStripMenuItem();
			this.separator4 = new ToolStripSeparator();
			this.removeAttachmentMenuItem = new ToolStripMenuItem();
			this.menuItem2 = new ToolStripSeparator();
			this.selectAllAttachmentsMenuItem = new ToolStripMenuItem();
			this.messageView = new MessageView();
			this.attachPanel = new DoubleBufferedPanel();
			this.labelAttach = new Label();
			this.listViewAttach = new DoubleBufferedListView();
			this.AttachDoubleBufferedPanel = new DoubleBufferedPanel();
			this.labelExpires = new Label();
			this.dateTimePicker = new DateTimePicker();
			this.buttonExpireNow = new Button();
			this.labelPassword = new Label();
			this.textBoxPasswordValue = new TextBox();
			this.panelBcc = new DoubleBufferedPanel();
			this.labelBcc = new Label();
			this.listViewBcc = new DoubleBufferedListView();
			this.buttonAddBcc = new Button();
			this.panelCc = new DoubleBufferedPanel();
			this.labelCc = new Label();
			this.listViewCc = new DoubleBufferedListView();
			this.buttonAddCc = new Button();
			this.panelTo = new DoubleBufferedPanel();
			this.labelTo = new Label();
			this.listViewTo = new DoubleBufferedListView();
			this.buttonAddTo = new Button();
			this.distroInfoPanelContainer = new DoubleBufferedPanel();
			this.panel = new RoundedPanel();
			this.textBoxSubject = new TextBox();
			this.textBoxExpirationDate = new TextBox();
			this.labelPanelExpires = new Label();
			this.textBoxSentDate = new TextBox();
			this.labelSent = new Label();
			this.pictureBoxLogo = new PictureBox();
			this.menuStrip.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.statusStrip.SuspendLayout();
			this.contextMenu.SuspendLayout();
			this.attachmentsContextMenu.SuspendLayout();
			this.attachPanel.SuspendLayout();
			this.AttachDoubleBufferedPanel.SuspendLayout();
			this.panelBcc.SuspendLayout();
			this.panelCc.SuspendLayout();
			this.panelTo.SuspendLayout();
			this.distroInfoPanelContainer.SuspendLayout();
			this.panel.SuspendLayout();
			((ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange( new ToolStripItem[] {
				this.toolStripFile,
				this.toolStripEditGroup,
				this.toolStripHelpGroup} );
			this.menuStrip.Location = new Point( 0, 0 );
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Size = new Size( 692, 24 );
			this.menuStrip.TabIndex = 0;
			this.menuStrip.Text = "menuStrip";
			// 
			// toolStripFile
			// 
			this.toolStripFile.DropDownItems.AddRange( new ToolStripItem[] {
				this.saveThruAndCloseMenuItem,
				this.toolStripMenuItem1,
				this.closeMenuItem} );
			this.toolStripFile.Name = "toolStripFile";
			this.toolStripFile.Size = new Size( 35, 20 );
			this.toolStripFile.Text = "&File";
			// 
			// saveThruAndCloseMenuItem
			// 
			this.saveThruAndCloseMenuItem.Image = global::Properties.Resources.SaveThruAndClose1;
			this.saveThruAndCloseMenuItem.Name = "saveThruAndCloseMenuItem";
			this.saveThruAndCloseMenuItem.ShortcutKeys = Keys.Control | Keys.D0;
			this.saveThruAndCloseMenuItem.ShowShortcutKeys = false;
			this.saveThruAndCloseMenuItem.Size = new Size( 166, 22 );
			this.saveThruAndCloseMenuItem.Text = "&Save Thru and Close";
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new Size( 163, 6 );
			// 
			// closeMenuItem
			// 
			this.closeMenuItem.Name = "closeMenuItem";
			this.closeMenuItem.Size = new Size( 166, 22 );
			this.closeMenuItem.Text = "&Close";
			// 
			// toolStripEditGroup
			// 
			this.toolStripEditGroup.DropDownItems.AddRange( new ToolStripItem[] {
				this.undoMenuItem,
				this.toolStripMenuItem2,
				this.copyMenuItem,
				this.toolStripMenuItem3,
				this.selectAllMenuItem,
				this.toolStripMenuItem4,
				this.removeMenuItem} );
			this.toolStripEditGroup.Name = "toolStripEditGroup";
			this.toolStripEditGroup.Size = new Size( 37, 20 );
			this.toolStripEditGroup.Text = "&Edit";
			// 
			// undoMenuItem
			// 
			this.undoMenuItem.Image = global::Properties.Resources.UndoIcon;
			this.undoMenuItem.Name = "undoMenuItem";
			this.undoMenuItem.ShortcutKeys = Keys.Control | Keys.Z;
			this.undoMenuItem.Size = new Size( 167, 22 );
			this.undoMenuItem.Text = "Undo";
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new Size( 164, 6 );
			// 
			// copyMenuItem
			// 
			this.copyMenuItem.Image = global::Properties.Resources.CopyIcon;
			this.copyMenuItem.Name = "copyMenuItem";
			this.copyMenuItem.ShortcutKeys = Keys.Control | Keys.C;
			this.copyMenuItem.Size = new Size( 167, 22 );
			this.copyMenuItem.Text = "&Copy";
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new Size( 164, 6 );
			// 
			// selectAllMenuItem
			// 
			this.selectAllMenuItem.Name = "selectAllMenuItem";
			this.selectAllMenuItem.ShortcutKeys = Keys.Control | Keys.A;
			this.selectAllMenuItem.Size = new Size( 167, 22 );
			this.selectAllMenuItem.Text = "Select &All";
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new Size( 164, 6 );
			// 
			// removeMenuItem
			// 
			this.removeMenuItem.Name = "removeMenuItem";
			this.removeMenuItem.ShortcutKeys = Keys.Delete;
			this.removeMenuItem.Size = new Size( 167, 22 );
			this.removeMenuItem.Text = "&Remove";
			// 
			// toolStripHelpGroup
			// 
			this.toolStripHelpGroup.DropDownItems.AddRange( new ToolStripItem[] {
				this.thruHelpMenuItem,
				this.aboutMenuItem} );
			this.toolStripHelpGroup.Name = "toolStripHelpGroup";
			this.toolStripHelpGroup.Size = new Size( 40, 20 );
			this.toolStripHelpGroup.Text = "&Help";
			// 
			// thruHelpMenuItem
			// 
			this.thruHelpMenuItem.Name = "thruHelpMenuItem";
			this.thruHelpMenuItem.Size = new Size( 133, 22 );
			this.thruHelpMenuItem.Text = "Thru &Help";
			// 
			// aboutMenuItem
			// 
			this.aboutMenuItem.Name = "aboutMenuItem";
			this.aboutMenuItem.Size = new Size( 133, 22 );
			this.aboutMenuItem.Text = "&About {0}";
			// 
			// toolStrip
			// 
			this.toolStrip.Items.AddRange( new ToolStripItem[] {
				this.saveThruAndCloseButton,
				this.toolStripSeparator1,
				this.undoButton,
				this.toolStripSeparator2,
				this.copyButton} );
			this.toolStrip.Location = new Point( 0, 24 );
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Size = new Size( 692, 25 );
			this.toolStrip.TabIndex = 0;
			this.toolStrip.Text = "toolStrip";
			// 
			// saveThruAndCloseButton
			// 
			this.saveThruAndCloseButton.Image = global::Properties.Resources.SaveThruAndClose1;
			this.saveThruAndCloseButton.ImageTransparentColor = Color.Magenta;
			this.saveThruAndCloseButton.Name = "saveThruAndCloseButton";
			this.saveThruAndCloseButton.Size = new Size( 126, 22 );
			this.saveThruAndCloseButton.Text = "&Save Thru and Close";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new Size( 6, 25 );
			// 
			// undoButton
			// 
			this.undoButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.undoButton.Image = global::Properties.Resources.UndoIcon;
			this.undoButton.ImageTransparentColor = Color.Magenta;
			this.undoButton.Name = "undoButton";
			this.undoButton.Size = new Size( 23, 22 );
			this.undoButton.Text = "Undo";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new Size( 6, 25 );
			// 
			// copyButton
			// 
			this.copyButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.copyButton.Image = global::Properties.Resources.CopyIcon;
			this.copyButton.ImageTransparentColor = Color.Magenta;
			this.copyButton.Name = "copyButton";
			this.copyButton.Size = new Size( 23, 22 );
			this.copyButton.Text = "Copy";
			// 
			// statusStrip
			// 
			this.statusStrip.Items.AddRange( new ToolStripItem[] {
				this.statusBarMessage,
				this.expiredDistroLabel,
				this.toolStripStatusLabel2,
				this.detailsLabel} );
			this.statusStrip.Location = new Point( 0, 541 );
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new Size( 692, 22 );
			this.statusStrip.TabIndex = 0;
			this.statusStrip.Text = "statusStrip";
			// 
			// statusBarMessage
			// 
			this.statusBarMessage.Margin = new Padding( 0, 3, -5, 2 );
			this.statusBarMessage.Name = "statusBarMessage";
			this.statusBarMessage.Size = new Size( 0, 17 );
			// 
			// expiredDistroLabel
			// 
			this.expiredDistroLabel.ForeColor = Color.Red;
			this.expiredDistroLabel.Name = "expiredDistroLabel";
			this.expiredDistroLabel.Overflow = ToolStripItemOverflow.Never;
			this.expiredDistroLabel.Size = new Size( 196, 17 );
			this.expiredDistroLabel.Text = "The distribution will expire after saving.";
			// 
			// toolStripStatusLabel2
			// 
			this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			this.toolStripStatusLabel2.Overflow = ToolStripItemOverflow.Never;
			this.toolStripStatusLabel2.Size = new Size( 438, 17 );
			this.toolStripStatusLabel2.Spring = true;
			// 
			// detailsLabel
			// 
			this.detailsLabel.BorderSides = ToolStripStatusLabelBorderSides.Left;
			this.detailsLabel.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.detailsLabel.IsLink = true;
			this.detailsLabel.Name = "detailsLabel";
			this.detailsLabel.Size = new Size( 43, 17 );
			this.detailsLabel.Text = "Details";
			// 
			// recipientsIconsImageList
			// 
			this.recipientsIconsImageList.ImageStream = ((ImageListStreamer)(resources.GetObject( "recipientsIconsImageList.ImageStream" )));
			this.recipientsIconsImageList.TransparentColor = SystemColors.Window;
			this.recipientsIconsImageList.Images.SetKeyName( 0, "CollectedIcon.gif" );
			this.recipientsIconsImageList.Images.SetKeyName( 1, "UncollectedIcon.gif" );
			// 
			// attachmentsIconsImageList
			// 
			this.attachmentsIconsImageList.ColorDepth = ColorDepth.Depth32Bit;
			this.attachmentsIconsImageList.ImageSize = new Size( 16, 16 );
			this.attachmentsIconsImageList.TransparentColor = Color.Transparent;
			// 
			// dssssToolStripMenuItem
			// 
			this.dssssToolStripMenuItem.Name = "dssssToolStripMenuItem";
			this.dssssToolStripMenuItem.Size = new Size( 45, 20 );
			this.dssssToolStripMenuItem.Text = "dssss";
			// 
			// aaaToolStripMenuItem
			// 
			this.aaaToolStripMenuItem.Name = "aaaToolStripMenuItem";
			this.aaaToolStripMenuItem.Size = new Size( 37, 20 );
			this.aaaToolStripMenuItem.Text = "aaa";
			// 
			// aaaToolStripMenuItem1
			// 
			this.aaaToolStripMenuItem1.Name = "aaaToolStripMenuItem1";
			this.aaaToolStripMenuItem1.Size = new Size( 37, 20 );
			this.aaaToolStripMenuItem1.Text = "aaa";
			// 
			// aaaToolStripMenuItem2
			// 
			this.aaaToolStripMenuItem2.Name = "aaaToolStripMenuItem2";
			this.aaaToolStripMenuItem2.Size = new Size( 37, 20 );
			this.aaaToolStripMenuItem2.Text = "aaa";
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange( new ToolStripItem[] {
				this.contextCopyItem,
				this.toolStripMenuItem7,
				this.contextRemoveItem,
				this.toolStripMenuItem6,
				this.contextSelectAll} );
			this.contextMenu.Name = "contextMenu";
			this.contextMenu.Size = new Size( 129, 82 );
			// 
			// contextCopyItem
			// 
			this.contextCopyItem.Image = global::Properties.Resources.CopyIcon;
			this.contextCopyItem.Name = "contextCopyItem";
			this.contextCopyItem.ShortcutKeys = Keys.Control | Keys.Insert;
			this.contextCopyItem.ShowShortcutKeys = false;
			this.contextCopyItem.Size = new Size( 128, 22 );
			this.contextCopyItem.Text = "&Copy";
			// 
			// toolStripMenuItem7
			// 
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			this.toolStripMenuItem7.Size = new Size( 125, 6 );
			// 
			// contextRemoveItem
			// 
			this.contextRemoveItem.Name = "contextRemoveItem";
			this.contextRemoveItem.Size = new Size( 128, 22 );
			this.contextRemoveItem.Text = "&Remove";
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new Size( 125, 6 );
			// 
			// contextSelectAll
			// 
			this.contextSelectAll.Name = "contextSelectAll";
			this.contextSelectAll.Size = new Size( 128, 22 );
			this.contextSelectAll.Text = "Select &All";
			// 
			// attachmentsContextMenu
			// 
			this.attachmentsContextMenu.Items.AddRange( new ToolStripItem[] {
				this.showAttachmentDetailsMenuItem,
				this.separator5,
				this.copyAttachmentLabelMenuItem,
				this.separator4,
				this.removeAttachmentMenuItem,
				this.menuItem2,
				this.selectAllAttachmentsMenuItem} );
			this.attachmentsContextMenu.Name = "attachmentsContextMenu";
			this.attachmentsContextMenu.Size = new Size( 218, 110 );
			// 
			// showAttachmentDetailsMenuItem
			// 
			this.showAttachmentDetailsMenuItem.Enabled = false;
			this.showAttachmentDetailsMenuItem.Name = "showAttachmentDetailsMenuItem";
			this.showAttachmentDetailsMenuItem.Size = new Size( 217, 22 );
			this.showAttachmentDetailsMenuItem.Text = "&Show Attachment Details...";
			// 
			// separator5
			// 
			this.separator5.Name = "separator5";
			this.separator5.Size = new Size( 214, 6 );
			// 
			// copyAttachmentLabelMenuItem
			// 
			this.copyAttachmentLabelMenuItem.Enabled = false;
			this.copyAttachmentLabelMenuItem.Image = global::Properties.Resources.CopyIcon;
			this.copyAttachmentLabelMenuItem.Name = "copyAttachmentLabelMenuItem";
			this.copyAttachmentLabelMenuItem.ShortcutKeys = Keys.Control | Keys.Insert;
			this.copyAttachmentLabelMenuItem.ShowShortcutKeys = false;
			this.copyAttachmentLabelMenuItem.Size = new Size( 217, 22 );
			this.copyAttachmentLabelMenuItem.Text = "&Copy";
			// 
			// separator4
			// 
			this.separator4.Name = "separator4";
			this.separator4.Size = new Size( 214, 6 );
			// 
			// removeAttachmentMenuItem
			// 
			this.removeAttachmentMenuItem.Enabled = false;
			this.removeAttachmentMenuItem.Name = "removeAttachmentMenuItem";
			this.removeAttachmentMenuItem.Size = new Size( 217, 22 );
			this.removeAttachmentMenuItem.Text = "&Remove";
			// 
			// menuItem2
			// 
			this.menuItem2.Name = "menuItem2";
			this.menuItem2.Size = new Size( 214, 6 );
			// 
			// selectAllAttachmentsMenuItem
			// 
			this.selectAllAttachmentsMenuItem.Name = "selectAllAttachmentsMenuItem";
			this.selectAllAttachmentsMenuItem.Size = new Size( 217, 22 );
			this.selectAllAttachmentsMenuItem.Text = "Select &All";
			// 
			// messageView
			// 
			this.messageView.Dock = DockStyle.Fill;
			this.messageView.Location = new Point( 0, 266 );
			this.messageView.MinimumSize = new Size( 632, 80 );
			this.messageView.Name = "messageView";
			this.messageView.Padding = new Padding( 5, 3, 5, 5 );
			this.messageView.Size = new Size( 692, 275 );
			this.messageView.TabIndex = 6;
			// 
			// attachPanel
			// 
			this.attachPanel.AutoSize = true;
			this.attachPanel.Controls.Add( this.labelAttach );
			this.attachPanel.Controls.Add( this.listViewAttach );
			this.attachPanel.Dock = DockStyle.Top;
			this.attachPanel.DoubleBuffered = false;
			this.attachPanel.Location = new Point( 0, 235 );
			this.attachPanel.Name = "attachPanel";
			this.attachPanel.Padding = new Padding( 0, 3, 0, 3 );
			this.attachPanel.Size = new Size( 692, 31 );
			this.attachPanel.TabIndex = 5;
			this.attachPanel.TabStop = true;
			// 
			// labelAttach
			// 
			this.labelAttach.AutoSize = true;
			this.labelAttach.Location = new Point( 16, 8 );
			this.labelAttach.Name = "labelAttach";
			this.labelAttach.Size = new Size( 44, 13 );
			this.labelAttach.TabIndex = 0;
			this.labelAttach.Text = "&Attach: ";
			// 
			// listViewAttach
			// 
			this.listViewAttach.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.listViewAttach.ContextMenuStrip = this.attachmentsContextMenu;
			this.listViewAttach.DoubleBuffered = true;
			this.listViewAttach.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(204)) );
			this.listViewAttach.Location = new Point( 64, 3 );
			this.listViewAttach.Margin = new Padding( 0 );
			this.listViewAttach.MinimumSize = new Size( 4, 25 );
			this.listViewAttach.Name = "listViewAttach";
			this.listViewAttach.Size = new Size( 620, 25 );
			this.listViewAttach.TabIndex = 1;
			this.listViewAttach.UseCompatibleStateImageBehavior = false;
			this.listViewAttach.View = View.SmallIcon;
			this.listViewAttach.ShowItemToolTips = true;
			// 
			// AttachDoubleBufferedPanel
			// 
			this.AttachDoubleBufferedPanel.AutoSize = true;
			this.AttachDoubleBufferedPanel.Controls.Add( this.labelExpires );
			this.AttachDoubleBufferedPanel.Controls.Add( this.dateTimePicker );
			this.AttachDoubleBufferedPanel.Controls.Add( this.buttonExpireNow );
			this.AttachDoubleBufferedPanel.Controls.Add( this.labelPassword );
			this.AttachDoubleBufferedPanel.Controls.Add( this.textBoxPasswordValue );
			this.AttachDoubleBufferedPanel.Dock = DockStyle.Top;
			this.AttachDoubleBufferedPanel.DoubleBuffered = false;
			this.AttachDoubleBufferedPanel.Location = new Point( 0, 206 );
			this.AttachDoubleBufferedPanel.Name = "AttachDoubleBufferedPanel";
			this.AttachDoubleBufferedPanel.Padding = new Padding( 0, 3, 0, 3 );
			this.AttachDoubleBufferedPanel.Size = new Size( 692, 29 );
			this.AttachDoubleBufferedPanel.TabIndex = 4;
			this.AttachDoubleBufferedPanel.TabStop = true;
			// 
			// labelExpires
			// 
			this.labelExpires.AutoSize = true;
			this.labelExpires.Location = new Point( 16, 8 );
			this.labelExpires.Margin = new Padding( 0 );
			this.labelExpires.Name = "labelExpires";
			this.labelExpires.Size = new Size( 47, 13 );
			this.labelExpires.TabIndex = 0;
			this.labelExpires.Text = "E&xpires: ";
			// 
			// dateTimePicker
			// 
			this.dateTimePicker.CustomFormat = "ddd MM/dd/yyyy";
			this.dateTimePicker.Format = DateTimePickerFormat.Short;
			this.dateTimePicker.Location = new Point( 64, 3 );
			this.dateTimePicker.Margin = new Padding( 0 );
			this.dateTimePicker.MinimumSize = new Size( 87, 23 );
			this.dateTimePicker.Name = "dateTimePicker";
			this.dateTimePicker.Size = new Size( 87, 23 );
			this.dateTimePicker.TabIndex = 1;
			// 
			// buttonExpireNow
			// 
			this.buttonExpireNow.Location = new Point( 157, 3 );
			this.buttonExpireNow.Margin = new Padding( 0 );
			this.buttonExpireNow.Name = "buttonExpireNow";
			this.buttonExpireNow.Size = new Size( 60, 23 );
			this.buttonExpireNow.TabIndex = 2;
			this.buttonExpireNow.Text = "&Now";
			this.buttonExpireNow.UseVisualStyleBackColor = true;
			// 
			// labelPassword
			// 
			this.labelPassword.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.labelPassword.AutoSize = true;
			this.labelPassword.Location = new Point( 559, 8 );
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new Size( 59, 13 );
			this.labelPassword.TabIndex = 0;
			this.labelPassword.Text = "Password: ";
			// 
			// textBoxPasswordValue
			// 
			this.textBoxPasswordValue.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.textBoxPasswordValue.BackColor = SystemColors.Control;
			this.textBoxPasswordValue.BorderStyle = BorderStyle.None;
			this.textBoxPasswordValue.Location = new Point( 621, 8 );
			this.textBoxPasswordValue.Name = "textBoxPasswordValue";
			this.textBoxPasswordValue.ReadOnly = true;
			this.textBoxPasswordValue.Size = new Size( 64, 13 );
			this.textBoxPasswordValue.TabIndex = 3;
			this.textBoxPasswordValue.TabStop = false;
			this.textBoxPasswordValue.Text = "<password>";
			// 
			// panelBcc
			// 
			this.panelBcc.AutoSize = true;
			this.panelBcc.Controls.Add( this.labelBcc );
			this.panelBcc.Controls.Add( this.listViewBcc );
			this.panelBcc.Controls.Add( this.buttonAddBcc );
			this.panelBcc.Dock = DockStyle.Top;
			this.panelBcc.DoubleBuffered = false;
			this.panelBcc.Location = new Point( 0, 175 );
			this.panelBcc.Name = "panelBcc";
			this.panelBcc.Padding = new Padding( 0, 3, 0, 3 );
			this.panelBcc.Size = new Size( 692, 31 );
			this.panelBcc.TabIndex = 3;
			this.panelBcc.TabStop = true;
			// 
			// labelBcc
			// 
			this.labelBcc.AutoSize = true;
			this.labelBcc.Location = new Point( 16, 10 );
			this.labelBcc.Name = "labelBcc";
			this.labelBcc.Size = new Size( 32, 13 );
			this.labelBcc.TabIndex = 0;
			this.labelBcc.Text = "&Bcc: ";
			// 
			// listViewBcc
			// 
			this.listViewBcc.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.listViewBcc.ContextMenuStrip = this.contextMenu;
			this.listViewBcc.DoubleBuffered = true;
			this.listViewBcc.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(204)) );
			this.listViewBcc.Location = new Point( 64, 3 );
			this.listViewBcc.Margin = new Padding( 0 );
			this.listViewBcc.MinimumSize = new Size( 425, 25 );
			this.listViewBcc.Name = "listViewBcc";
			this.listViewBcc.Size = new Size( 554, 25 );
			this.listViewBcc.TabIndex = 1;
			this.listViewBcc.UseCompatibleStateImageBehavior = false;
			this.listViewBcc.View = View.SmallIcon;
			// 
			// buttonAddBcc
			// 
			this.buttonAddBcc.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonAddBcc.Location = new Point( 624, 4 );
			this.buttonAddBcc.Margin = new Padding( 0 );
			this.buttonAddBcc.Name = "buttonAddBcc";
			this.buttonAddBcc.Size = new Size( 60, 23 );
			this.buttonAddBcc.TabIndex = 2;
			this.buttonAddBcc.Text = "Add";
			this.buttonAddBcc.UseVisualStyleBackColor = true;
			// 
			// panelCc
			// 
			this.panelCc.AutoSize = true;
			this.panelCc.Controls.Add( this.labelCc );
			this.panelCc.Controls.Add( this.listViewCc );
			this.panelCc.Controls.Add( this.buttonAddCc );
			this.panelCc.Dock = DockStyle.Top;
			this.panelCc.DoubleBuffered = false;
			this.panelCc.Location = new Point( 0, 144 );
			this.panelCc.Name = "panelCc";
			this.panelCc.Padding = new Padding( 0, 3, 0, 3 );
			this.panelCc.Size = new Size( 692, 31 );
			this.panelCc.TabIndex = 2;
			this.panelCc.TabStop = true;
			// 
			// labelCc
			// 
			this.labelCc.AutoSize = true;
			this.labelCc.Location = new Point( 16, 10 );
			this.labelCc.Name = "labelCc";
			this.labelCc.Size = new Size( 26, 13 );
			this.labelCc.TabIndex = 0;
			this.labelCc.Text = "&Cc: ";
			// 
			// listViewCc
			// 
			this.listViewCc.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.listViewCc.ContextMenuStrip = this.contextMenu;
			this.listViewCc.DoubleBuffered = true;
			this.listViewCc.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(204)) );
			this.listViewCc.Location = new Point( 64, 3 );
			this.listViewCc.Margin = new Padding( 0 );
			this.listViewCc.MinimumSize = new Size( 425, 25 );
			this.listViewCc.Name = "listViewCc";
			this.listViewCc.Size = new Size( 554, 25 );
			this.listViewCc.TabIndex = 1;
			this.listViewCc.UseCompatibleStateImageBehavior = false;
			this.listViewCc.View = View.SmallIcon;
			// 
			// buttonAddCc
			// 
			this.buttonAddCc.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonAddCc.Location = new Point( 624, 4 );
			this.buttonAddCc.Margin = new Padding( 0 );
			this.buttonAddCc.Name = "buttonAddCc";
			this.buttonAddCc.Size = new Size( 60, 23 );
			this.buttonAddCc.TabIndex = 2;
			this.buttonAddCc.Text = "Add";
			this.buttonAddCc.UseVisualStyleBackColor = true;
			// 
			// panelTo
			// 
			this.panelTo.AutoSize = true;
			this.panelTo.BackColor = SystemColors.Control;
			this.panelTo.Controls.Add( this.labelTo );
			this.panelTo.Controls.Add( this.listViewTo );
			this.panelTo.Controls.Add( this.buttonAddTo );
			this.panelTo.Dock = DockStyle.Top;
			this.panelTo.DoubleBuffered = true;
			this.panelTo.Location = new Point( 0, 113 );
			this.panelTo.Name = "panelTo";
			this.panelTo.Padding = new Padding( 0, 3, 0, 3 );
			this.panelTo.Size = new Size( 692, 31 );
			this.panelTo.TabIndex = 1;
			this.panelTo.TabStop = true;
			// 
			// labelTo
			// 
			this.labelTo.AutoSize = true;
			this.labelTo.Location = new Point( 16, 10 );
			this.labelTo.Name = "labelTo";
			this.labelTo.Size = new Size( 26, 13 );
			this.labelTo.TabIndex = 0;
			this.labelTo.Text = "&To: ";
			// 
			// listViewTo
			// 
			this.listViewTo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.listViewTo.ContextMenuStrip = this.contextMenu;
			this.listViewTo.DoubleBuffered = true;
			this.listViewTo.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(204)) );
			this.listViewTo.Location = new Point( 64, 3 );
			this.listViewTo.Margin = new Padding( 0 );
			this.listViewTo.MinimumSize = new Size( 425, 25 );
			this.listViewTo.Name = "listViewTo";
			this.listViewTo.Size = new Size( 554, 25 );
			this.listViewTo.TabIndex = 1;
			this.listViewTo.UseCompatibleStateImageBehavior = false;
			this.listViewTo.View = View.SmallIcon;
			// 
			// buttonAddTo
			// 
			this.buttonAddTo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonAddTo.Location = new Point( 624, 4 );
			this.buttonAddTo.Margin = new Padding( 0 );
			this.buttonAddTo.Name = "buttonAddTo";
			this.buttonAddTo.Size = new Size( 60, 23 );
			this.buttonAddTo.TabIndex = 2;
			this.buttonAddTo.Text = "Add";
			this.buttonAddTo.UseVisualStyleBackColor = true;
			// 
			// distroInfoPanelContainer
			// 
			this.distroInfoPanelContainer.AutoSize = true;
			this.distroInfoPanelContainer.BackColor = SystemColors.Control;
			this.distroInfoPanelContainer.Controls.Add( this.panel );
			this.distroInfoPanelContainer.Dock = DockStyle.Top;
			this.distroInfoPanelContainer.DoubleBuffered = true;
			this.distroInfoPanelContainer.Location = new Point( 0, 49 );
			this.distroInfoPanelContainer.Name = "distroInfoPanelContainer";
			this.distroInfoPanelContainer.Padding = new Padding( 7, 5, 7, 3 );
			this.distroInfoPanelContainer.Size = new Size( 692, 64 );
			this.distroInfoPanelContainer.TabIndex = 0;
			// 
			// panel
			// 
			this.panel.AutoSize = true;
			this.panel.BackColor = Color.WhiteSmoke;
			this.panel.BorderColor = Color.SteelBlue;
			this.panel.BorderWidth = 1F;
			this.panel.Controls.Add( this.textBoxSubject );
			this.panel.Controls.Add( this.textBoxExpirationDate );
			this.panel.Controls.Add( this.labelPanelExpires );
			this.panel.Controls.Add( this.textBoxSentDate );
			this.panel.Controls.Add( this.labelSent );
			this.panel.Controls.Add( this.pictureBoxLogo );
			this.panel.CornerSize = 5F;
			this.panel.Dock = DockStyle.Fill;
			this.panel.DoubleBuffered = true;
			this.panel.ForeColor = SystemColors.ControlText;
			this.panel.Location = new Point( 7, 5 );
			this.panel.Margin = new Padding( 10 );
			this.panel.Name = "panel";
			this.panel.Size = new Size( 678, 56 );
			this.panel.TabIndex = 0;
			// 
			// textBoxSubject
			// 
			this.textBoxSubject.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textBoxSubject.BackColor = Color.WhiteSmoke;
			this.textBoxSubject.BorderStyle = BorderStyle.None;
			this.textBoxSubject.Font = new Font( "Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)) );
			this.textBoxSubject.Location = new Point( 46, 12 );
			this.textBoxSubject.Name = "textBoxSubject";
			this.textBoxSubject.ReadOnly = true;
			this.textBoxSubject.Size = new Size( 610, 16 );
			this.textBoxSubject.TabIndex = 0;
			this.textBoxSubject.TabStop = false;
			this.textBoxSubject.Text = "<subject>";
			// 
			// textBoxExpirationDate
			// 
			this.textBoxExpirationDate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.textBoxExpirationDate.BackColor = Color.WhiteSmoke;
			this.textBoxExpirationDate.BorderStyle = BorderStyle.None;
			this.textBoxExpirationDate.Location = new Point( 613, 36 );
			this.textBoxExpirationDate.Name = "textBoxExpirationDate";
			this.textBoxExpirationDate.ReadOnly = true;
			this.textBoxExpirationDate.Size = new Size( 60, 13 );
			this.textBoxExpirationDate.TabIndex = 0;
			this.textBoxExpirationDate.TabStop = false;
			this.textBoxExpirationDate.Text = "<expiration date>";
			// 
			// labelPanelExpires
			// 
			this.labelPanelExpires.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.labelPanelExpires.AutoSize = true;
			this.labelPanelExpires.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)) );
			this.labelPanelExpires.Location = new Point( 563, 36 );
			this.labelPanelExpires.Name = "labelPanelExpires";
			this.labelPanelExpires.Size = new Size( 56, 13 );
			this.labelPanelExpires.TabIndex = 0;
			this.labelPanelExpires.Text = "Expires: ";
			// 
			// textBoxSentDate
			// 
			this.textBoxSentDate.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.textBoxSentDate.BackColor = Color.WhiteSmoke;
			this.textBoxSentDate.BorderStyle = BorderStyle.None;
			this.textBoxSentDate.Location = new Point( 45, 36 );
			this.textBoxSentDate.Name = "textBoxSentDate";
			this.textBoxSentDate.ReadOnly = true;
			this.textBoxSentDate.Size = new Size( 63, 13 );
			this.textBoxSentDate.TabIndex = 0;
			this.textBoxSentDate.TabStop = false;
			this.textBoxSentDate.Text = "<sent date>";
			// 
			// labelSent
			// 
			this.labelSent.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.labelSent.AutoSize = true;
			this.labelSent.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)) );
			this.labelSent.Location = new Point( 9, 36 );
			this.labelSent.Margin = new Padding( 0, 0, 3, 0 );
			this.labelSent.Name = "labelSent";
			this.labelSent.Size = new Size( 41, 13 );
			this.labelSent.TabIndex = 0;
			this.labelSent.Text = "Sent: ";
			// 
			// pictureBoxLogo
			// 
			this.pictureBoxLogo.Image = ((Image)(resources.GetObject( "pictureBoxLogo.Image" )));
			this.pictureBoxLogo.Location = new Point( 6, 6 );
			this.pictureBoxLogo.Name = "pictureBoxLogo";
			this.pictureBoxLogo.Size = new Size( 34, 28 );
			this.pictureBoxLogo.SizeMode = PictureBoxSizeMode.Zoom;
			this.pictureBoxLogo.TabIndex = 1;
			this.pictureBoxLogo.TabStop = false;
			// 
			// EditDistributionDetailsForm
			// 
			this.AutoScaleDimensions = new SizeF( 6F, 13F );
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new Size( 692, 563 );
			this.Controls.Add( this.messageView );
			this.Controls.Add( this.attachPanel );
			this.Controls.Add( this.AttachDoubleBufferedPanel );
			this.Controls.Add( this.panelBcc );
			this.Controls.Add( this.panelCc );
			this.Controls.Add( this.panelTo );
			this.Controls.Add( this.distroInfoPanelContainer );
			this.Controls.Add( this.toolStrip );
			this.Controls.Add( this.menuStrip );
			this.Controls.Add( this.statusStrip );
			this.ForeColor = SystemColors.ControlText;
			this.Icon = ((Icon)(resources.GetObject( "$this.Icon" )));
			this.MainMenuStrip = this.menuStrip;
			this.MinimumSize = new Size( 700, 590 );
			this.Name = "EditDistributionDetailsForm";
			this.Text = "<subject> - Edit Distribution";
			this.Layout += new LayoutEventHandler( this.EditDistributionDetailsForm_Layout );
			this.menuStrip.ResumeLayout( false );
			this.menuStrip.PerformLayout();
			this.toolStrip.ResumeLayout( false );
			this.toolStrip.PerformLayout();
			this.statusStrip.ResumeLayout( false );
			this.statusStrip.PerformLayout();
			this.contextMenu.ResumeLayout( false );
			this.attachmentsContextMenu.ResumeLayout( false );
			this.attachPanel.ResumeLayout( false );
			this.attachPanel.PerformLayout();
			this.AttachDoubleBufferedPanel.ResumeLayout( false );
			this.AttachDoubleBufferedPanel.PerformLayout();
			this.panelBcc.ResumeLayout( false );
			this.panelBcc.PerformLayout();
			this.panelCc.ResumeLayout( false );
			this.panelCc.PerformLayout();
			this.panelTo.ResumeLayout( false );
			this.panelTo.PerformLayout();
			this.distroInfoPanelContainer.ResumeLayout( false );
			this.distroInfoPanelContainer.PerformLayout();
			this.panel.ResumeLayout( false );
			this.panel.PerformLayout();
			((ISupportInitialize)(this.pictureBoxLogo)).EndInit();
			this.ResumeLayout( false );
			this.PerformLayout();
		}
	}
}
