/*
 * Provides an Outlook options tab for editing the server connection, proxy settings, the
 * sent-folder reload interval, an edit-warning flag and the folder for uploaded distribution
 * files. OnLoad fills the controls under a dirty lock, builds a password or SSO processor for the
 * connection fields and takes a snapshot of the values. Each edit goes through TrackDirty, which
 * compares the fields with the snapshot and notifies the host site. Apply validates the input,
 * stores the credentials and proxy, refetches features if a URL changed, then writes the other
 * settings and clears the dirty flag.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Collections.Generic;
using Microsoft.Office.Interop.Outlook;
using System.Data;
using NORSALIO.Config;
using NORSALIO.WS;
using NORSALIO.Browser;
using System.Reflection;
using NORSALIO.WS.Login;
using System.Text.RegularExpressions;
using NORSALIO.Common;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using NORSALIO.Common.GUI;
using NORSALIO.WS.Features;
using NORSALIO.Common.Utils;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Platform;
using NORSALIO.Common.StringUtils;

 
namespace NORSALIO.Outlook.Main.Config {
    /// <summary>
    /// Implements PropertyPage for the Outlook host and ICpGuiPage, through which the connection
    /// processor reads and writes the connection fields and switches the authentication panels.
    /// </summary>
    public class OptionsPage: UserControl, PropertyPage, ICpGuiPage {

        private IConfigurationManager           config;
        private ICPRegistry                     cpRegistry;
        private ILoginService                   loginService;
        private IErrorMessageFormatter          errorMessageFormatter;
        private IFeaturesProvider               featuresProvider;
	    private IFoldersDialogController        folderDialog;

	    /// <summary>
	    /// Stores the collaborators and builds the controls, then records the label focus links and
	    /// the four connection controls that ReadOnly enables or disables. The processor stays null
	    /// until OnLoad binds it.
	    /// </summary>
	    public OptionsPage( IConfigurationManager config, ICPRegistry cpRegistry, ILoginService loginService
                          , IErrorMessageFormatter errorMessageFormatter, IFeaturesProvider featuresProvider
			              , IFoldersDialogController folderDialog, ISessionRegistry sessionRegistry) {
            this.config                 = config;
            this.cpRegistry             = cpRegistry;
            this.loginService           = loginService;
            this.errorMessageFormatter  = errorMessageFormatter;
            this.featuresProvider       = featuresProvider;
		    this.folderDialog           = folderDialog;
            this.sessionRegistry        = sessionRegistry;

		    InitializeComponent();
            ClassifyFocusLinks();
            cpControls.Add(Url);
            cpControls.Add(Username);
            cpControls.Add(Password);
            cpControls.Add(TicketServerUrl);
	    }

        /// <summary>
        /// Maps each clickable label to the input it focuses. Dictionary.Add throws on a duplicate
        /// key, so each label can appear only once.
        /// </summary>
        private void ClassifyFocusLinks() {
            focusLinks.Add(UrlLabel, Url);
            focusLinks.Add(PasswordLabel, Password);
            focusLinks.Add(UsernameLabel, Username);
            focusLinks.Add(ReloadLabel,Interval);
            focusLinks.Add(TicketServerUrlLabel, TicketServerUrl);
        }

        public void GetPageInfo(ref string HelpFile, ref int HelpContext) {
        }

        /// <summary>
        /// Validation errors are shown inside OptionsValid. The bare exception then carries the
        /// failure back to the host, and nothing is stored.
        /// </summary>
        public void Apply() {
            if( !OptionsValid( true ) ) 
                throw new System.Exception();

            ApplyNetworkCredentials();

            // Features are refetched only when a URL was edited since the page was loaded.
            if( isServerChanged )
                featuresProvider.GetFeaturesSilently( ServerKeys.Default, false );
 
            config.NotifyOnCloseNORSALIOEditForm = localModificationsCheckbox.Checked;
            config.DistCacheReloadInterval  = (int) Interval.Value;

            // The outbox path is written only when the custom option is chosen. Otherwise the
            // previously saved path stays in configuration.
            config.IsCustomOutbox           = useCustomOutboxFolderButton.Checked;
            if( config.IsCustomOutbox )
                config.OutboxFolderPath     = OutboxPath.Text;
 
            config.ApplyChanges();
            dirty = false;
	    }

        /// <summary>
        /// Runs the processor's empty-field checks and the outbox path rules. A login attempt with
        /// the pending proxy happens only when these pass and the proxy or connection parameters
        /// differ from the stored ones, so unchanged settings cause no login. SelectCustomOutbox
        /// passes false, which leaves the custom path out of the processor's field checks.
        /// </summary>
        private bool OptionsValid( bool validateOutboxPath ) {

            // Adds the outbox path text and its display label to the list the processor checks,
            // but only when the custom folder is selected.
            bool defaultChecksPassed = ValidateUserInput( substs => {
                if( useCustomOutboxFolderButton.Checked && validateOutboxPath )
                    substs.Add( Create.Pair( OutboxPath.Text, "custom folder for distribution files and folders" ) );
            } );

            if( defaultChecksPassed && ( ProxyConfigModified || ServerCredentialsChanged ))
                return processor.ValidateLogin( this, modifiedProxyConfig, DisplayError );
            else
                return defaultChecksPassed;
        }

        /// <summary>
        /// Writes the connection parameters to the registry and the pending proxy to configuration,
        /// each only if it differs from the stored value, then applies the changes. Both Apply and
        /// SelectCustomOutbox call this, so browsing also commits any edited credentials.
        /// </summary>
        private void ApplyNetworkCredentials() {

            if( ServerCredentialsChanged )
                cpRegistry.UpdateConnectionParameters( ServerKeys.Default, processor.GetCp( this ) );

            if( ProxyConfigModified )
                config.ProxyConfig = modifiedProxyConfig;

            config.ApplyChanges();
        }

        #region Validation

        static void DisplayError( string error ) {
            NORSALIO.Common.Show.Error( error );
        }

        /// <summary>
        /// Sets the empty-field template before delegating; {0} is filled with a field's label. Any
        /// custom path with an illegal character is rejected, and any path with a space next to a
        /// backslash is rejected too. For example, 'a \b' fails with the space message.
        /// </summary>
        private bool ValidateUserInput( Action<List<Pair<string,string>>> additionalSetup) {
            processor.EmptyMsg = "Outlook plug-in parameters cannot be empty.\n\rPlease enter {0}.";
            bool setupSuccess  = processor.ValidateControls( this, DisplayError, additionalSetup );

            if( setupSuccess == false ) 
                return false;

            if( useCustomOutboxFolderButton.Checked && FilePathUtil.HasInvalidCharacters( OutboxPath.Text, FilePathUtil.PATH_ILLEGAL_CHARS ) ) {
                DisplayError( "Custom distribution folder name should not contain characters ':', '<', '>', '|', '\"', '*', and '?'.\n\rPlease correct the folder name.");
                return false;
            }
            else if( OutboxPath.Text.Contains( @" \" )  ||  OutboxPath.Text.Contains( @"\ " ) ) {
                DisplayError( "Folder names cannot start or end with space characters.\n\rPlease correct the folder name.");
                return false;
            }

            // Trailing spaces are trimmed in place. When spaces are actually removed, this raises
            // TextChanged and so runs TrackDirty again.
            OutboxPath.Text = OutboxPath.Text.TrimEnd( ' ' );
            return true;
        }

        #endregion

        /// <summary>
        /// Compares the parameters the processor builds from the page with those registered under
        /// the default server key. Any difference means the credentials must be validated and
        /// saved.
        /// </summary>
        private bool ServerCredentialsChanged {
		    get { return !processor.GetCp( this ).Equals( cpRegistry.GetConnectionParameters( ServerKeys.Default ) ); }
 	    }
 
 	    /// <summary>
 	    /// Setting control values raises their change events. LockDirty keeps those events from
 	    /// marking the page dirty until the using block ends.
 	    /// </summary>
 	    private void OnLoad(object sender, EventArgs e)
        {
            using( LockDirty ) {
            pageSite = GetClientSite(this);
            // The concrete type of the default parameters decides which processor
            // BindToConnectionParams creates.
            IConnectionParameters cp = this.cpRegistry.GetDefaultCP();
            BindToConnectionParams( cp );

            Interval.Value                  = config.DistCacheReloadInterval;

		    useCustomOutboxFolderButton.Checked     = config.IsCustomOutbox;
            localModificationsCheckbox.Checked      = config.NotifyOnCloseNORSALIOEditForm;
		    SetBrowsingEnabled( config.IsCustomOutbox );
            // pOutboxPath holds the loaded path as the baseline that IsDirty uses. SaveInputValues
            // never refreshes it, unlike the other baselines.
            OutboxPath.Text = pOutboxPath           = config.OutboxFolderPath;

            // Routes the Outlook parent window's messages through the shared listener, so that
            // showing the page puts focus on the URL box.
            IntPtr outlookMainWindow = Win32.GetParent( Handle );
            InstallParentMsgListener( outlookMainWindow );
            
            TabStop = false;  

            // The snapshot is taken last, so it holds the values that were just loaded.
            SaveInputValues();
            }
        }

        /// <summary>
        /// Accept calls back with the parameters, and the chosen callback replaces the processor
        /// with a password or an SSO one. BindControls then fills the fields, passing on whether
        /// configuration forbids editing them.
        /// </summary>
        private void BindToConnectionParams( IConnectionParameters parameters ) {
            CPTypeDispatcher binder = new CPTypeDispatcher(
                cp => {
                    processor = new PasswordCpGuiProcessor( cp, loginService, errorMessageFormatter, sessionRegistry );
                },
                cp => {
                    processor = new SsoCpGuiProcessor( cp, loginService, errorMessageFormatter, sessionRegistry );
                }
            );
            parameters.Accept( binder );
            processor.BindControls( this, config.ConnectionParametersNotEditable );
        }

        /// <summary>
        /// Both radio buttons are wired here, so one click raises this twice: once for the button
        /// that is unchecked and once for the one that is checked. It marks the page dirty without
        /// comparing any values.
        /// </summary>
        private void OutboxFolderSelectionChanged(object sender, EventArgs e) {
		    MarkDirty();
  		    SetBrowsingEnabled( useCustomOutboxFolderButton.Checked );
        }

	    private void SetBrowsingEnabled( bool enabled ) {
            BrowseButton.Enabled    = enabled;
            OutboxPath.Enabled      = enabled;
        }

 
        /// <summary>
        /// The listener is static and shared by every OptionsPage. Its previous window handle is
        /// released before the new parent is attached.
        /// </summary>
        private void InstallParentMsgListener( IntPtr tabControlParent ) {
            optionsParentMsgListener.FocusedControl = Url;
            optionsParentMsgListener.ReleaseHandle();
            optionsParentMsgListener.AssignHandle( tabControlParent );
        }

        /// <summary>
        /// Builds the path of the Windows Forms assembly by swapping the mscorlib file name in the
        /// core library's code base. It then calls IOleObject.GetClientSite on the page through
        /// reflection to get the host's property page site. When this returns null, MarkDirty skips
        /// the status notification.
        /// </summary>
        private static PropertyPageSite GetClientSite( PropertyPage page ) {
            Type typeFromObject = typeof(object);
            string location     = Regex.Replace( typeFromObject.Assembly.CodeBase, "mscorlib.dll", "System.Windows.Forms.dll" );
	        location            = new Uri( location ).LocalPath;
		
	        string fullName     = AssemblyName.GetAssemblyName( location ).FullName;
	        // The OLE site is reached through the internal IOleObject interface by reflection; a
	        // Windows Forms without that type (Mono's) gives no site, and any other change to it
	        // makes GetNestedType return null and this throws.
	        Type unsafeNative   = Type.GetType( Assembly.CreateQualifiedName( fullName, "System.Windows.Forms.UnsafeNativeMethods" ) );   
	        if( unsafeNative == null ) return null;
  	        Type ioleObject     = unsafeNative.GetNestedType( "IOleObject" );
	        MethodInfo method   = ioleObject.GetMethod( "GetClientSite" );
	        object site         = method.Invoke( page, null );	
  		
	        return (PropertyPageSite)site;
        }

        /// <summary>
        /// Does nothing while a DirtyLock holds freezeDirty. Otherwise it tells the host site, if
        /// there is one, that the page status has changed.
        /// </summary>
        private void MarkDirty() {
            if( !freezeDirty ) {
                dirty = true;
                if( pageSite != null ) pageSite.OnStatusChange();
            }
        }

        /// <summary>
        /// Handles TextChanged, ValueChanged and Leave events. The KeyUp overload below forwards
        /// the sender to the same logic.
        /// </summary>
        private void DataChanged(object sender, EventArgs e) {
            TrackDirty( sender );
        }

        private void DataChanged(object sender, KeyEventArgs e) {
            TrackDirty( sender );
        }
 
        /// <summary>
        /// Once dirty, the comparison is skipped; isServerChanged is still updated on every edit,
        /// so a server change after another edit is kept for Apply.
        /// </summary>
        private void TrackDirty( object sender ) {
            isServerChanged = IsServerChanged();
            if( !dirty ) {
                if( IsDirty() ) {
                    MarkDirty();
                }
            }
            if( sender == Interval && Interval.Value < 1 )
                Interval.Value = prevInterval;
            // Taking a new snapshot after every event means IsServerChanged compares against the
            // previous event rather than the loaded values. The sticky flag keeps any earlier URL
            // change.
            SaveInputValues();
        }

        private void SaveInputValues(){
            prevUrl = WsUrlUtils.TrimEndSlashes(Url.Text.Trim());
            prevTicketUrl = WsUrlUtils.TrimEndSlashes(TicketServerUrl.Text.Trim());
            prevName = Username.Text.Trim();
            prevPwd = Password.Text.Trim();
            prevInterval = (int) Interval.Value;
            prevLocalModsNotify = localModificationsCheckbox.Checked; 
        }

        private bool IsServerChanged() {
            return WsUrlUtils.TrimEndSlashes(TicketServerUrl.Text.Trim()) != WsUrlUtils.TrimEndSlashes(prevTicketUrl) ||
                   WsUrlUtils.TrimEndSlashes(Url.Text.Trim()) != WsUrlUtils.TrimEndSlashes(prevUrl) || isServerChanged;
        }

        /// <summary>
        /// Each field is compared with its snapshot. The outbox path is compared untrimmed with the
        /// loaded path, so 'x ' against 'x' counts as a change.
        /// </summary>
        private bool IsDirty() {
            bool ticketUrlDiffers = WsUrlUtils.TrimEndSlashes(TicketServerUrl.Text.Trim()) != WsUrlUtils.TrimEndSlashes(prevTicketUrl);
            bool urlDiffers = WsUrlUtils.TrimEndSlashes(Url.Text.Trim()) != WsUrlUtils.TrimEndSlashes(prevUrl);
            bool userDiffers = Username.Text.Trim() != prevName;
            bool pwdDiffers = Password.Text.Trim() != prevPwd;
            bool intervalDiffers = Interval.Value != prevInterval;
            bool localModsDiffers = localModificationsCheckbox.Checked != prevLocalModsNotify;
            bool customOutboxDiffers = OutboxPath.Text != pOutboxPath;
            return ticketUrlDiffers || urlDiffers || userDiffers || pwdDiffers || intervalDiffers || localModsDiffers || customOutboxDiffers;
        }

        /// <summary>
        /// Moves focus from a clicked label to its linked input. Labels without a link are ignored.
        /// </summary>
        private void Label_Click(object sender, EventArgs e) {
            if( !focusLinks.ContainsKey( sender as Control ) )
                return;

            Control binded = focusLinks[ sender as Control ];
            binded.Focus();
        }

        #region IMPLEMENTATION

        private PropertyPageSite pageSite;

        public bool Dirty {
            get { return dirty; }
        }

        [DispId( -518 )]
        public string Caption {
            get { return "THRU"; }
        }
        #endregion

        /// <summary>
        /// When the page itself receives focus, it passes focus on to the URL box.
        /// </summary>
        protected override void OnGotFocus(EventArgs e) {
            Url.Focus();
        }

        private static bool IsShowWindowMessage( int msg ) { 
            return msg  == 0x0018; // Win32.WM_SHOWWINDOW
        }

        /// <summary>
        /// True for any message except the three codes listed. WndProc uses this to drop those
        /// three codes.
        /// </summary>
        private static bool IsNotKeyboardHit( int msg ) {
            return msg != 0x0100 && msg != 0x0101 && msg != 0x0102;
        }

        private static OptionsParentMsgListener optionsParentMsgListener = new OptionsParentMsgListener();
        private class OptionsParentMsgListener : NativeWindow {
            public Control FocusedControl { 
                set { focusedControl = value; } 
            }
        
            private Control focusedControl = null;

            /// <summary>
            /// The three keyboard codes never reach base processing. A show-window message is
            /// processed first, and then focus moves to FocusedControl.
            /// </summary>
            protected override void WndProc(ref System.Windows.Forms.Message m)
            {
                int msg = m.Msg;

                if( IsNotKeyboardHit( msg ) )
                    base.WndProc(ref m);

                if( IsShowWindowMessage( msg ) )
                    focusedControl.Focus();
            }
        }

        /// <summary>
        /// The dialog opens with the pending proxy if it differs from configuration, and with the
        /// stored one otherwise. OK always replaces the pending value, but the page is marked dirty
        /// only if the new value differs from configuration.
        /// </summary>
        private void ConfigureProxy(object sender, EventArgs e) {
            ProxyConfigDialog dialog;
            if( ProxyConfigModified )
                dialog = new ProxyConfigDialog( modifiedProxyConfig );
            else
                dialog = new ProxyConfigDialog( config.ProxyConfig );

            DialogResult result = dialog.ShowDialog();
            if( result == DialogResult.OK ) {
                modifiedProxyConfig = dialog.ProxyConfig;
                if( ProxyConfigModified )
                    MarkDirty();
            }
        }

        private bool ProxyConfigModified {
            // Null means no proxy dialog has been confirmed. A confirmed value equal to the stored
            // one also counts as unmodified.
            get { return modifiedProxyConfig != null && !config.ProxyConfig.Equals( modifiedProxyConfig ); }
        }

        /// <summary>
        /// Validates the page and commits the credentials first, so the folder browser opens
        /// against the server in the current controls. Nothing happens while a folder dialog is
        /// already shown, and an empty path starts the browser at /folders.
        /// </summary>
        private void SelectCustomOutbox(object sender, EventArgs e) {
            if( !OptionsValid( false ))
                return;

            ApplyNetworkCredentials();

            if( !folderDialog.IsShown ) {
                string folderPath;
                using( WaitCursor.ForOL() ) {
                    folderPath      = ( ( OutboxPath.Text == "" ) ? @"/folders" : OutboxPath.Text );
                    // The browse button stays disabled until SetCustomOutboxPath runs.
                    BrowseButton.Enabled = false;
                    folderDialog.ShowDialog( processor.GetCp( this ).Server, folderPath, SetCustomOutboxPath);
                }
            }
        }

        /// <summary>
        /// Called back by the folder dialog. The path is taken only on OK, but the browse button is
        /// re-enabled whatever the result.
        /// </summary>
        private void SetCustomOutboxPath(FoldersDialogArgs arg) {
            if (arg.Result == DialogResult.OK) {
                OutboxPath.Text = arg.FolderPath;
            }
            Fire.Using( this ).Event( () => {
                BrowseButton.Enabled = true;
                BrowseButton.Invalidate();
            });
        }

	    #region ICpGuiPage Members

	    /// <summary>
	    /// Shows only the SSO panel or only the password panel. Any other mode hides both.
	    /// </summary>
	    public ThruAuthMode CurrentAuthMode {
		    set {
			    ssoPanel.Visible = value == ThruAuthMode.SINGLE_SIGN_ON;
			    passwordControls.Visible = value == ThruAuthMode.PASSWORD_BASED;
		    }
	    }

	    public string UrlTxt {
		    get { return Url.Text; }
            set { Url.Text = WsUrlUtils.TrimEndSlashes(value); }
	    }

	    public string UsernameTxt {
		    get { return Username.Text; }
		    set { Username.Text = value; }
	    }

	    public string PasswordTxt {
		    get { return Password.Text; }
		    set { Password.Text = value; }
	    }

	    public string TicketServerUrlTxt {
		    get { return TicketServerUrl.Text; }
		    set { TicketServerUrl.Text = WsUrlUtils.TrimEndSlashes(value); }
	    }

        /// <summary>
        /// Enables or disables the four connection controls together and switches on their tool
        /// tips, which explain the restriction, while the page is read-only.
        /// </summary>
        public bool ReadOnly {
		    get { return readOnly; }
		    set {   readOnly = value;
                    foreach( Control control in cpControls )
                        control.Enabled = !readOnly;
			        toolTip.Active = readOnly;
		    }
	    }

	    public Control Control {
		    get { return this; }
	    }
 
	    #endregion
 
        private bool dirty          = false;
        private bool isServerChanged = false;

        /// <summary>
        /// Baselines written by SaveInputValues. The URLs are stored trimmed and without trailing
        /// slashes, and the name and password are stored trimmed.
        /// </summary>
        private int prevInterval;
        private bool prevLocalModsNotify;
        private string prevUrl;
        private string prevName;
        private string prevPwd;
        private string prevTicketUrl;
        private string pOutboxPath;
	    /// <summary>
	    /// Holds the proxy from the last confirmed dialog. It stays null until one is confirmed.
	    /// </summary>
	    private ProxyConfig modifiedProxyConfig = null;
        private Dictionary<Control, Control> focusLinks = new Dictionary<Control, Control>();

        private ICpGuiProcessor processor;
        private bool readOnly = false;
  
        private ISessionRegistry sessionRegistry;
        private List<Control> cpControls = new List<Control>();

        /// <summary>
        /// When the control gets focus, it passes focus on to its first TextBox child.
        /// </summary>
        private class MyUpDown : NumericUpDown {
            protected override void OnGotFocus(EventArgs e) {
                base.OnGotFocus(e);
                foreach (Control item in this.Controls) {
                    if (item is TextBox) {
                        item.Focus();
                        item.Select();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Each access creates a new lock that sets freezeDirty. Disposing it clears the flag
        /// rather than restoring the earlier value, so nested locks end together.
        /// </summary>
        private IDisposable LockDirty {
            get { return new DirtyLock( this ); }
        }

        private class DirtyLock : IDisposable {
            private OptionsPage page;
 
            public DirtyLock( OptionsPage page ) {
                this.page = page;
                page.freezeDirty = true;
            }
 
            public void Dispose() {
                page.freezeDirty = false;
            }
        }

        private bool freezeDirty = false;

        #region Component Designer generated code

        private System.Windows.Forms.Label ConnLabel;
        private System.Windows.Forms.Panel topPanel;
        private Trustbridge.Windows.Controls.BevelLine bevelLine1;
        private System.Windows.Forms.Panel panel1;
        private Trustbridge.Windows.Controls.BevelLine bevelLine2;
        private Trustbridge.Windows.Controls.BevelLine bevelLine3;
        private Trustbridge.Windows.Controls.BevelLine bevelLine4;
        private System.Windows.Forms.RadioButton useCustomOutboxFolderButton;
        private System.Windows.Forms.RadioButton useDefaultOutboxButton;
        private System.Windows.Forms.Label StoreOptionsLabel;
        private System.Windows.Forms.TextBox OutboxPath;
        private System.Windows.Forms.Label LocalFilesLabel;
        private System.Windows.Forms.Button BrowseButton;
        private System.Windows.Forms.Button ProxyConfigBtn;
        private System.Windows.Forms.Label SynchroOLabel;
        private System.Windows.Forms.Label ReloadLabel;
        private MyUpDown Interval;
        private System.Windows.Forms.Label MinutesLabel;
        private System.Windows.Forms.Label warningsLabel;
        private System.Windows.Forms.ToolTip toolTip;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel passwordControls;
        private System.Windows.Forms.PictureBox KeyImage;
        private System.Windows.Forms.Label UrlLabel;
        private System.Windows.Forms.TextBox Url;
        private System.Windows.Forms.Label UsernameLabel;
        private System.Windows.Forms.TextBox Username;
        private System.Windows.Forms.Label PasswordLabel;
        private System.Windows.Forms.TextBox Password;
        private System.Windows.Forms.Panel ssoPanel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox TicketServerUrl;
        private System.Windows.Forms.Label TicketServerUrlLabel;
        private System.Windows.Forms.CheckBox localModificationsCheckbox;

        /// <summary>
        /// Designer layout. The change events of the checkbox, the text boxes and Interval all run
        /// DataChanged. The radio buttons run OutboxFolderSelectionChanged, and the labels run
        /// Label_Click.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsPage));
            this.ConnLabel = new System.Windows.Forms.Label();
            this.topPanel = new System.Windows.Forms.Panel();
            this.bevelLine1 = new Trustbridge.Windows.Controls.BevelLine();
            this.panel1 = new System.Windows.Forms.Panel();
            this.localModificationsCheckbox = new System.Windows.Forms.CheckBox();
            this.OutboxPath = new System.Windows.Forms.TextBox();
            this.useCustomOutboxFolderButton = new System.Windows.Forms.RadioButton();
            this.useDefaultOutboxButton = new System.Windows.Forms.RadioButton();
            this.StoreOptionsLabel = new System.Windows.Forms.Label();
            this.LocalFilesLabel = new System.Windows.Forms.Label();
            this.BrowseButton = new System.Windows.Forms.Button();
            this.ProxyConfigBtn = new System.Windows.Forms.Button();
            this.SynchroOLabel = new System.Windows.Forms.Label();
            this.ReloadLabel = new System.Windows.Forms.Label();
            this.MinutesLabel = new System.Windows.Forms.Label();
            this.warningsLabel = new System.Windows.Forms.Label();
            this.bevelLine4 = new Trustbridge.Windows.Controls.BevelLine();
            this.bevelLine3 = new Trustbridge.Windows.Controls.BevelLine();
            this.bevelLine2 = new Trustbridge.Windows.Controls.BevelLine();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.Password = new System.Windows.Forms.TextBox();
            this.Username = new System.Windows.Forms.TextBox();
            this.Url = new System.Windows.Forms.TextBox();
            this.TicketServerUrl = new System.Windows.Forms.TextBox();
            this.passwordControls = new System.Windows.Forms.Panel();
            this.KeyImage = new System.Windows.Forms.PictureBox();
            this.UrlLabel = new System.Windows.Forms.Label();
            this.UsernameLabel = new System.Windows.Forms.Label();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.ssoPanel = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.TicketServerUrlLabel = new System.Windows.Forms.Label();
            this.Interval = new MyUpDown();
            this.topPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.passwordControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.KeyImage)).BeginInit();
            this.ssoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Interval)).BeginInit();
            this.SuspendLayout();
            // 
            // ConnLabel
            // 
            this.ConnLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ConnLabel.Location = new System.Drawing.Point(8, 5);
            this.ConnLabel.Name = "ConnLabel";
            this.ConnLabel.Size = new System.Drawing.Size(64, 16);
            this.ConnLabel.TabIndex = 12;
            this.ConnLabel.Text = "Connection";
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.bevelLine1);
            this.topPanel.Controls.Add(this.ConnLabel);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(416, 27);
            this.topPanel.TabIndex = 48;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(85, 12);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(320, 2);
            this.bevelLine1.TabIndex = 13;
            this.bevelLine1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ProxyConfigBtn);
            this.panel1.Controls.Add(this.localModificationsCheckbox);
            this.panel1.Controls.Add(this.OutboxPath);
            this.panel1.Controls.Add(this.Interval);
            this.panel1.Controls.Add(this.useCustomOutboxFolderButton);
            this.panel1.Controls.Add(this.useDefaultOutboxButton);
            this.panel1.Controls.Add(this.StoreOptionsLabel);
            this.panel1.Controls.Add(this.LocalFilesLabel);
            this.panel1.Controls.Add(this.BrowseButton);
            this.panel1.Controls.Add(this.SynchroOLabel);
            this.panel1.Controls.Add(this.ReloadLabel);
            this.panel1.Controls.Add(this.MinutesLabel);
            this.panel1.Controls.Add(this.warningsLabel);
            this.panel1.Controls.Add(this.bevelLine4);
            this.panel1.Controls.Add(this.bevelLine3);
            this.panel1.Controls.Add(this.bevelLine2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 167);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(416, 230);
            this.panel1.TabIndex = 50;
            // 
            // localModificationsCheckbox
            // 
            this.localModificationsCheckbox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.localModificationsCheckbox.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.localModificationsCheckbox.Location = new System.Drawing.Point(54, 91);
            this.localModificationsCheckbox.Name = "localModificationsCheckbox";
            this.localModificationsCheckbox.Size = new System.Drawing.Size(351, 40);
            this.localModificationsCheckbox.TabIndex = 2;
            this.localModificationsCheckbox.Text = "Warn me each time I close Edit &Distribution without posting modifications to THRU server";
            this.localModificationsCheckbox.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.localModificationsCheckbox.UseVisualStyleBackColor = true;
            this.localModificationsCheckbox.CheckedChanged += new System.EventHandler(this.DataChanged);
            // 
            // OutboxPath
            // 
            this.OutboxPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.OutboxPath.Location = new System.Drawing.Point(118, 196);
            this.OutboxPath.Name = "OutboxPath";
            this.OutboxPath.Size = new System.Drawing.Size(207, 20);
            this.OutboxPath.TabIndex = 5;
            this.OutboxPath.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DataChanged);
            this.OutboxPath.TextChanged += new System.EventHandler(this.DataChanged);
            // 
            // useCustomOutboxFolderButton
            // 
            this.useCustomOutboxFolderButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.useCustomOutboxFolderButton.AutoSize = true;
            this.useCustomOutboxFolderButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.useCustomOutboxFolderButton.Location = new System.Drawing.Point(28, 196);
            this.useCustomOutboxFolderButton.Name = "useCustomOutboxFolderButton";
            this.useCustomOutboxFolderButton.Size = new System.Drawing.Size(92, 17);
            this.useCustomOutboxFolderButton.TabIndex = 4;
            this.useCustomOutboxFolderButton.TabStop = true;
            this.useCustomOutboxFolderButton.Text = "&Custom folder:";
            this.useCustomOutboxFolderButton.UseVisualStyleBackColor = true;
            this.useCustomOutboxFolderButton.CheckedChanged += new System.EventHandler(this.OutboxFolderSelectionChanged);
            // 
            // useDefaultOutboxButton
            // 
            this.useDefaultOutboxButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.useDefaultOutboxButton.AutoSize = true;
            this.useDefaultOutboxButton.Checked = true;
            this.useDefaultOutboxButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.useDefaultOutboxButton.Location = new System.Drawing.Point(28, 173);
            this.useDefaultOutboxButton.Name = "useDefaultOutboxButton";
            this.useDefaultOutboxButton.Size = new System.Drawing.Size(197, 17);
            this.useDefaultOutboxButton.TabIndex = 3;
            this.useDefaultOutboxButton.TabStop = true;
            this.useDefaultOutboxButton.Text = "'Outbox' subfolder in My &Home folder";
            this.useDefaultOutboxButton.UseVisualStyleBackColor = true;
            this.useDefaultOutboxButton.CheckedChanged += new System.EventHandler(this.OutboxFolderSelectionChanged);
            // 
            // StoreOptionsLabel
            // 
            this.StoreOptionsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.StoreOptionsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.StoreOptionsLabel.Location = new System.Drawing.Point(25, 154);
            this.StoreOptionsLabel.Name = "StoreOptionsLabel";
            this.StoreOptionsLabel.Size = new System.Drawing.Size(245, 16);
            this.StoreOptionsLabel.TabIndex = 62;
            this.StoreOptionsLabel.Text = "Store uploaded distribution files and folders in:";
            // 
            // LocalFilesLabel
            // 
            this.LocalFilesLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LocalFilesLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.LocalFilesLabel.Location = new System.Drawing.Point(9, 134);
            this.LocalFilesLabel.Name = "LocalFilesLabel";
            this.LocalFilesLabel.Size = new System.Drawing.Size(124, 16);
            this.LocalFilesLabel.TabIndex = 60;
            this.LocalFilesLabel.Text = "Local Files Distribution";
            // 
            // BrowseButton
            // 
            this.BrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BrowseButton.Location = new System.Drawing.Point(330, 195);
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.Size = new System.Drawing.Size(75, 23);
            this.BrowseButton.TabIndex = 6;
            this.BrowseButton.Text = "&Browse...";
            this.BrowseButton.UseVisualStyleBackColor = true;
            this.BrowseButton.Click += new System.EventHandler(this.SelectCustomOutbox);
            // 
            // ProxyConfigBtn
            // 
            this.ProxyConfigBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ProxyConfigBtn.Location = new System.Drawing.Point(260, 3);
            this.ProxyConfigBtn.Name = "ProxyConfigBtn";
            this.ProxyConfigBtn.Size = new System.Drawing.Size(147, 23);
            this.ProxyConfigBtn.TabIndex = 0;
            this.ProxyConfigBtn.Text = "Configure Proxy &Settings...";
            this.ProxyConfigBtn.UseVisualStyleBackColor = true;
            this.ProxyConfigBtn.Click += new System.EventHandler(this.ConfigureProxy);
            // 
            // SynchroOLabel
            // 
            this.SynchroOLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SynchroOLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.SynchroOLabel.Location = new System.Drawing.Point(8, 29);
            this.SynchroOLabel.Name = "SynchroOLabel";
            this.SynchroOLabel.Size = new System.Drawing.Size(88, 16);
            this.SynchroOLabel.TabIndex = 54;
            this.SynchroOLabel.Text = "Synchronization";
            // 
            // ReloadLabel
            // 
            this.ReloadLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ReloadLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.ReloadLabel.Location = new System.Drawing.Point(52, 48);
            this.ReloadLabel.Name = "ReloadLabel";
            this.ReloadLabel.Size = new System.Drawing.Size(232, 16);
            this.ReloadLabel.TabIndex = 55;
            this.ReloadLabel.Text = "&Reload Sent THRU folder from server every";
            this.ReloadLabel.Click += new System.EventHandler(this.Label_Click);
            // 
            // MinutesLabel
            // 
            this.MinutesLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.MinutesLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.MinutesLabel.Location = new System.Drawing.Point(322, 48);
            this.MinutesLabel.Name = "MinutesLabel";
            this.MinutesLabel.Size = new System.Drawing.Size(44, 16);
            this.MinutesLabel.TabIndex = 53;
            this.MinutesLabel.Text = "minutes";
            // 
            // warningsLabel
            // 
            this.warningsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.warningsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.warningsLabel.Location = new System.Drawing.Point(9, 70);
            this.warningsLabel.Name = "warningsLabel";
            this.warningsLabel.Size = new System.Drawing.Size(99, 18);
            this.warningsLabel.TabIndex = 52;
            this.warningsLabel.Text = "Distribution Editing";
            // 
            // bevelLine4
            // 
            this.bevelLine4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bevelLine4.Angle = 90;
            this.bevelLine4.Location = new System.Drawing.Point(122, 140);
            this.bevelLine4.Name = "bevelLine4";
            this.bevelLine4.Size = new System.Drawing.Size(285, 2);
            this.bevelLine4.TabIndex = 51;
            this.bevelLine4.TabStop = false;
            // 
            // bevelLine3
            // 
            this.bevelLine3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bevelLine3.Angle = 90;
            this.bevelLine3.Location = new System.Drawing.Point(110, 76);
            this.bevelLine3.Name = "bevelLine3";
            this.bevelLine3.Size = new System.Drawing.Size(295, 2);
            this.bevelLine3.TabIndex = 51;
            this.bevelLine3.TabStop = false;
            // 
            // bevelLine2
            // 
            this.bevelLine2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bevelLine2.Angle = 90;
            this.bevelLine2.Location = new System.Drawing.Point(91, 36);
            this.bevelLine2.Name = "bevelLine2";
            this.bevelLine2.Size = new System.Drawing.Size(314, 2);
            this.bevelLine2.TabIndex = 51;
            this.bevelLine2.TabStop = false;
            // 
            // Password
            // 
            this.Password.Location = new System.Drawing.Point(159, 70);
            this.Password.Name = "Password";
            this.Password.PasswordChar = '*';
            this.Password.Size = new System.Drawing.Size(246, 20);
            this.Password.TabIndex = 31;
            this.toolTip.SetToolTip(this.Password, "You cannot change password because your administrator prohibited editing THRU connection parameters");
            this.Password.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DataChanged);
            // 
            // Username
            // 
            this.Username.Location = new System.Drawing.Point(159, 40);
            this.Username.Name = "Username";
            this.Username.Size = new System.Drawing.Size(246, 20);
            this.Username.TabIndex = 29;
            this.toolTip.SetToolTip(this.Username, "You cannot change username because your administrator prohibited editing THRU connection parameters");
            this.Username.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DataChanged);
            // 
            // Url
            // 
            this.Url.Location = new System.Drawing.Point(159, 9);
            this.Url.Name = "Url";
            this.Url.Size = new System.Drawing.Size(246, 20);
            this.Url.TabIndex = 27;
            this.toolTip.SetToolTip(this.Url, "You cannot change THRU Server URL because your administrator prohibited editing THRU connection parameters");
            this.Url.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DataChanged);
            // 
            // TicketServerUrl
            // 
            this.TicketServerUrl.Location = new System.Drawing.Point(191, 6);
            this.TicketServerUrl.Name = "TicketServerUrl";
            this.TicketServerUrl.Size = new System.Drawing.Size(214, 20);
            this.TicketServerUrl.TabIndex = 29;
            this.toolTip.SetToolTip(this.TicketServerUrl, "You cannot change THRU Ticket Server URL because your administrator prohibited editing THRU connection parameters");
            this.TicketServerUrl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DataChanged);
            // 
            // passwordControls
            // 
            this.passwordControls.Controls.Add(this.Url);
            this.passwordControls.Controls.Add(this.KeyImage);
            this.passwordControls.Controls.Add(this.UrlLabel);
            this.passwordControls.Controls.Add(this.UsernameLabel);
            this.passwordControls.Controls.Add(this.Username);
            this.passwordControls.Controls.Add(this.PasswordLabel);
            this.passwordControls.Controls.Add(this.Password);
            this.passwordControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.passwordControls.Location = new System.Drawing.Point(0, 27);
            this.passwordControls.Name = "passwordControls";
            this.passwordControls.Size = new System.Drawing.Size(416, 100);
            this.passwordControls.TabIndex = 1;
            // 
            // KeyImage
            // 
            this.KeyImage.Image = ((System.Drawing.Image)(resources.GetObject("KeyImage.Image")));
            this.KeyImage.Location = new System.Drawing.Point(11, 9);
            this.KeyImage.Name = "KeyImage";
            this.KeyImage.Size = new System.Drawing.Size(32, 32);
            this.KeyImage.TabIndex = 32;
            this.KeyImage.TabStop = false;
            // 
            // UrlLabel
            // 
            this.UrlLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.UrlLabel.Location = new System.Drawing.Point(52, 12);
            this.UrlLabel.Name = "UrlLabel";
            this.UrlLabel.Size = new System.Drawing.Size(110, 17);
            this.UrlLabel.TabIndex = 26;
            this.UrlLabel.Text = "THRU Server &URL:";
            this.UrlLabel.Click += new System.EventHandler(this.Label_Click);
            // 
            // UsernameLabel
            // 
            this.UsernameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.UsernameLabel.Location = new System.Drawing.Point(52, 43);
            this.UsernameLabel.Name = "UsernameLabel";
            this.UsernameLabel.Size = new System.Drawing.Size(80, 16);
            this.UsernameLabel.TabIndex = 28;
            this.UsernameLabel.Text = "User&name:";
            this.UsernameLabel.Click += new System.EventHandler(this.Label_Click);
            // 
            // PasswordLabel
            // 
            this.PasswordLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.PasswordLabel.Location = new System.Drawing.Point(52, 73);
            this.PasswordLabel.Name = "PasswordLabel";
            this.PasswordLabel.Size = new System.Drawing.Size(80, 16);
            this.PasswordLabel.TabIndex = 30;
            this.PasswordLabel.Text = "&Password:";
            this.PasswordLabel.Click += new System.EventHandler(this.Label_Click);
            // 
            // ssoPanel
            // 
            this.ssoPanel.Controls.Add(this.pictureBox1);
            this.ssoPanel.Controls.Add(this.TicketServerUrl);
            this.ssoPanel.Controls.Add(this.TicketServerUrlLabel);
            this.ssoPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ssoPanel.Location = new System.Drawing.Point(0, 127);
            this.ssoPanel.Name = "ssoPanel";
            this.ssoPanel.Size = new System.Drawing.Size(416, 40);
            this.ssoPanel.TabIndex = 2;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(11, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 33;
            this.pictureBox1.TabStop = false;
            // 
            // TicketServerUrlLabel
            // 
            this.TicketServerUrlLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.TicketServerUrlLabel.Location = new System.Drawing.Point(51, 9);
            this.TicketServerUrlLabel.Name = "TicketServerUrlLabel";
            this.TicketServerUrlLabel.Size = new System.Drawing.Size(150, 17);
            this.TicketServerUrlLabel.TabIndex = 28;
            this.TicketServerUrlLabel.Text = "THRU Ticket Server &URL:";
            this.TicketServerUrlLabel.Click += new System.EventHandler(this.Label_Click);
            // 
            // Interval
            // 
            this.Interval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Interval.Location = new System.Drawing.Point(274, 46);
            this.Interval.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.Interval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Interval.Name = "Interval";
            this.Interval.Size = new System.Drawing.Size(40, 20);
            this.Interval.TabIndex = 1;
            this.Interval.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Interval.ValueChanged += new System.EventHandler(this.DataChanged);
            this.Interval.Leave += new System.EventHandler(this.DataChanged);
            this.Interval.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DataChanged);
            // 
            // OptionsPage
            // 
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ssoPanel);
            this.Controls.Add(this.passwordControls);
            this.Controls.Add(this.topPanel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Name = "OptionsPage";
            this.Size = new System.Drawing.Size(416, 437);
            this.Load += new System.EventHandler(this.OnLoad);
            this.topPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.passwordControls.ResumeLayout(false);
            this.passwordControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.KeyImage)).EndInit();
            this.ssoPanel.ResumeLayout(false);
            this.ssoPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Interval)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
    
}
