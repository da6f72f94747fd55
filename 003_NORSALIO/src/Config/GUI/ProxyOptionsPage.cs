/*
 * Options-dialog page for proxy settings: three radio buttons pick the connection kind, and the
 * server, port and optional credentials apply only to the configured-proxy choice. DoLoadInfo
 * fills the controls from the model's proxy config and tags each radio button with its ProxyType.
 * DoValidateAndSaveInfo reads the checked button's tag back and, if validation passes, stores a
 * new ProxyConfig in the model. Event handlers keep the dependent controls' enabled state in step
 * with the choices and report edits through FireOptionsChanged and the base-class field helpers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.Config.GUI
{
    /// <summary>
    /// This class represents the HTTP Proxy page in the options dialog box.
    /// </summary>
    public class ProxyOptionsPage : BaseOptionsPage
    {
        /// <summary>
        /// The {0} slot receives GetIEProxyDescription's result, and the &amp; marks the mnemonic
        /// letter.
        /// </summary>
        private const string IE_TEXT = "Always &use IE proxy settings ({0})";
        private TabControl tabControl;
        private TabPage proxyTabPage;
        private System.ComponentModel.IContainer components;
        private TextBox password;
        private TextBox userName;
        private NumericUpDown port;
        private TextBox server;
        private CheckBox authRequired;
        private Label passwordLabel;
        private Label userNameLabel;
        private Label portLabel;
        private Label serverLabel;
        private RadioButton configureProxy;
        private RadioButton directConnection;
        private RadioButton useIESettings;
        private Panel contentsPanel;

        /// <summary>
        /// Constructor for the ProxyOptionsPage class.
        /// </summary>
        public ProxyOptionsPage(int priority) : base(priority, OptionsPageKind.PROXY)
        {
            // Every proxy field starts disabled with useIESettings checked, so the fields stay
            // disabled until configureProxy is checked.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Is called by the designer.
        /// This creates and links all the controls together.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new TabControl();
            this.proxyTabPage = new TabPage();
            this.contentsPanel = new Panel();
            this.password = new TextBox();
            this.userName = new TextBox();
            this.port = new NumericUpDown();
            this.server = new TextBox();
            this.authRequired = new CheckBox();
            this.passwordLabel = new Label();
            this.userNameLabel = new Label();
            this.portLabel = new Label();
            this.serverLabel = new Label();
            this.configureProxy = new RadioButton();
            this.directConnection = new RadioButton();
            this.useIESettings = new RadioButton();
            this.tabControl.SuspendLayout();
            this.proxyTabPage.SuspendLayout();
            this.contentsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.port)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) 
                | AnchorStyles.Left) 
                | AnchorStyles.Right;
            this.tabControl.Controls.Add(this.proxyTabPage);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(488, 424);
            this.tabControl.TabIndex = 0;
            // 
            // proxyTabPage
            // 
            this.proxyTabPage.Controls.Add(this.contentsPanel);
            this.proxyTabPage.Location = new System.Drawing.Point(4, 22);
            this.proxyTabPage.Name = "proxyTabPage";
            this.proxyTabPage.Size = new System.Drawing.Size(480, 398);
            this.proxyTabPage.TabIndex = 0;
            this.proxyTabPage.Text = "Proxy Settings";
            // 
            // contentsPanel
            // 
            this.contentsPanel.Controls.Add(this.password);
            this.contentsPanel.Controls.Add(this.userName);
            this.contentsPanel.Controls.Add(this.port);
            this.contentsPanel.Controls.Add(this.server);
            this.contentsPanel.Controls.Add(this.authRequired);
            this.contentsPanel.Controls.Add(this.passwordLabel);
            this.contentsPanel.Controls.Add(this.userNameLabel);
            this.contentsPanel.Controls.Add(this.portLabel);
            this.contentsPanel.Controls.Add(this.serverLabel);
            this.contentsPanel.Controls.Add(this.configureProxy);
            this.contentsPanel.Controls.Add(this.directConnection);
            this.contentsPanel.Controls.Add(this.useIESettings);
            this.contentsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentsPanel.Location = new System.Drawing.Point(0, 0);
            this.contentsPanel.Name = "contentsPanel";
            this.contentsPanel.Size = new System.Drawing.Size(480, 398);
            this.contentsPanel.TabIndex = 22;
            // 
            // password
            // 
            this.password.Enabled = false;
            this.password.Location = new System.Drawing.Point(115, 183);
            this.password.Name = "password";
            this.password.PasswordChar = '*';
            this.password.Size = new System.Drawing.Size(218, 20);
            this.password.TabIndex = 122;
            this.password.TextChanged += new EventHandler(this.PasswordChanged);
            // 
            // userName
            // 
            this.userName.Enabled = false;
            this.userName.Location = new System.Drawing.Point(115, 157);
            this.userName.Name = "userName";
            this.userName.Size = new System.Drawing.Size(218, 20);
            this.userName.TabIndex = 120;
            this.userName.TextChanged += new EventHandler(this.UserNameChanged);
            // 
            // port
            // 
            this.port.Enabled = false;
            this.port.Location = new System.Drawing.Point(76, 108);
            this.port.Maximum = new System.Decimal(new int[] {
                                                                 65535,
                                                                 0,
                                                                 0,
                                                                 0});
            this.port.Name = "port";
            this.port.Size = new System.Drawing.Size(57, 20);
            this.port.TabIndex = 117;
            this.port.ValueChanged += new EventHandler(this.PortChanged);
            // 
            // server
            // 
            this.server.Enabled = false;
            this.server.Location = new System.Drawing.Point(76, 82);
            this.server.Name = "server";
            this.server.Size = new System.Drawing.Size(257, 20);
            this.server.TabIndex = 115;
            this.server.TextChanged += new EventHandler(this.ServerChanged);
            // 
            // authRequired
            // 
            this.authRequired.AutoSize = true;
            this.authRequired.Enabled = false;
            this.authRequired.Location = new System.Drawing.Point(32, 134);
            this.authRequired.Name = "authRequired";
            this.authRequired.Size = new System.Drawing.Size(156, 17);
            this.authRequired.TabIndex = 118;
            this.authRequired.Text = "Proxy &authorization required";
            this.authRequired.UseVisualStyleBackColor = true;
            this.authRequired.CheckedChanged += new EventHandler(this.AuthRequiredChanged);
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Enabled = false;
            this.passwordLabel.Location = new System.Drawing.Point(51, 186);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(56, 13);
            this.passwordLabel.TabIndex = 121;
            this.passwordLabel.Text = "Pass&word:";
            // 
            // userNameLabel
            // 
            this.userNameLabel.AutoSize = true;
            this.userNameLabel.Enabled = false;
            this.userNameLabel.Location = new System.Drawing.Point(51, 160);
            this.userNameLabel.Name = "userNameLabel";
            this.userNameLabel.Size = new System.Drawing.Size(58, 13);
            this.userNameLabel.TabIndex = 119;
            this.userNameLabel.Text = "User&name:";
            // 
            // portLabel
            // 
            this.portLabel.AutoSize = true;
            this.portLabel.Enabled = false;
            this.portLabel.Location = new System.Drawing.Point(29, 110);
            this.portLabel.Name = "portLabel";
            this.portLabel.Size = new System.Drawing.Size(29, 13);
            this.portLabel.TabIndex = 116;
            this.portLabel.Text = "&Port:";
            // 
            // serverLabel
            // 
            this.serverLabel.AutoSize = true;
            this.serverLabel.Enabled = false;
            this.serverLabel.Location = new System.Drawing.Point(29, 85);
            this.serverLabel.Name = "serverLabel";
            this.serverLabel.Size = new System.Drawing.Size(41, 13);
            this.serverLabel.TabIndex = 114;
            this.serverLabel.Text = "&Server:";
            // 
            // configureProxy
            // 
            this.configureProxy.AutoSize = true;
            this.configureProxy.Location = new System.Drawing.Point(12, 59);
            this.configureProxy.Name = "configureProxy";
            this.configureProxy.Size = new System.Drawing.Size(130, 17);
            this.configureProxy.TabIndex = 113;
            this.configureProxy.Text = "&Configure proxy server";
            this.configureProxy.UseVisualStyleBackColor = true;
            this.configureProxy.CheckedChanged += new EventHandler(this.ConfigureProxyChanged);
            // 
            // directConnection
            // 
            this.directConnection.AutoSize = true;
            this.directConnection.Location = new System.Drawing.Point(12, 36);
            this.directConnection.Name = "directConnection";
            this.directConnection.Size = new System.Drawing.Size(109, 17);
            this.directConnection.TabIndex = 112;
            this.directConnection.Text = "&Direct connection";
            this.directConnection.UseVisualStyleBackColor = true;
            this.directConnection.CheckedChanged += new EventHandler(this.DirectConnectionChanged);
            // 
            // useIESettings
            // 
            this.useIESettings.AutoSize = true;
            this.useIESettings.Checked = true;
            this.useIESettings.Location = new System.Drawing.Point(12, 13);
            this.useIESettings.Name = "useIESettings";
            this.useIESettings.Size = new System.Drawing.Size(158, 17);
            this.useIESettings.TabIndex = 111;
            this.useIESettings.TabStop = true;
            this.useIESettings.Tag = "";
            this.useIESettings.Text = "Always &use IE proxy settings";
            this.useIESettings.UseVisualStyleBackColor = true;
            this.useIESettings.CheckedChanged += new EventHandler(this.UseIESettingsChanged);
            // 
            // ProxyOptionsPage
            // 
            this.Controls.Add(this.tabControl);
            this.Name = "ProxyOptionsPage";
            this.Size = new System.Drawing.Size(488, 424);
            this.tabControl.ResumeLayout(false);
            this.proxyTabPage.ResumeLayout(false);
            this.contentsPanel.ResumeLayout(false);
            this.contentsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.port)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The dialog hosts this tab page rather than the page control itself.
        /// </summary>
        public override TabPage Page 
        {
            get 
            {
                return proxyTabPage;
            }
        }

        protected override void DoLoadInfo(ConfigInfo info) 
        {
            // A null proxy config in the model falls back to ProxyConfig.Empty(), so the reads
            // below always have an object.
            ProxyConfig proxyConfig = info.Model.ProxyConfig ?? ProxyConfig.Empty();

            // GetServiceConnType casts these tags back to ProxyType, so they must be set before
            // any save.
            useIESettings.Tag = ProxyConfig.ProxyType.DEFAULT_PROXY;
            directConnection.Tag = ProxyConfig.ProxyType.DIRECT_CONNECTION;
            configureProxy.Tag = ProxyConfig.ProxyType.CONFIGURED_PROXY;

            // With DefaultProxyUrl null, the text becomes "Always &use IE proxy settings (not
            // configured)".
            useIESettings.Text = string.Format(IE_TEXT, GetIEProxyDescription(proxyConfig));

            // Checking a radio button raises its CheckedChanged handler, which sets the enabled
            // state of the dependent fields before their values are filled in.
            SetServiceConnType(proxyConfig.ServiceConnectionType);
            server.Text = proxyConfig.Address;
            // The Value setter throws if the number lies outside the control's range of 0 to
            // 65535.
            port.Value = proxyConfig.Port;
            // This raises AuthRequiredChanged, which changes the credential boxes only while the
            // checkbox itself is enabled.
            authRequired.Checked = proxyConfig.IsAuthRequired;
            userName.Text = proxyConfig.Username;
            password.Text = proxyConfig.Password;
        }

        protected override bool DoValidateAndSaveInfo(ConfigInfo info,
            List<OptionsPageKind> dirtyPages, IList<Pair<Control, string>> errorList) 
        {
            // Errors are collected rather than returned early, so an empty server and an empty
            // port are both reported in one pass.
            bool validPage = true;

            // If using proxy, check server and port entries only.
            // You can't establish an authenticated session with a proxy that 
            // requires credentials without knowing the credentials
            if (GetServiceConnType() == ProxyConfig.ProxyType.CONFIGURED_PROXY) 
            {
                //Check URL
                if (Is.NullOrEmpty(server.Text.Trim())) 
                {
                    errorList.Add(new Pair<Control, string>(server,
                        "Proxy server URL cannot be empty."));
                    validPage = false;
                }

                //Check Port
                if (Is.NullOrEmpty(port.Text.Trim())) 
                {
                    errorList.Add(new Pair<Control, string>(port,
                        "Proxy server port cannot be empty."));
                    validPage = false;
                }
            }

            // On failure the model keeps its previous config. Server, port and credentials are
            // saved whatever type is chosen, so values from an earlier configured proxy persist.
            if (validPage) 
            {
                info.Model.ProxyConfig = new ProxyConfig(GetServiceConnType(),
                  server.Text.Trim(), (int)port.Value, authRequired.Checked,
                  userName.Text.Trim(), password.Text.Trim());
            }

            return validPage;
        }

        /// <summary>
        /// Returns the system proxy string if specified, "not configured" otherwise.
        /// </summary>
        /// <returns>The system proxy string if specified, "not configured" otherwise.</returns>
        private static string GetIEProxyDescription(ProxyConfig proxyConfig) 
        {
            // Only null maps to "not configured"; an empty string gives empty parentheses.
            return proxyConfig.DefaultProxyUrl == null ? "not configured" : proxyConfig.DefaultProxyUrl;
        }

        private void SetServiceConnType(ProxyConfig.ProxyType type) 
        {
            // The buttons share one panel, so checking one unchecks the other two.
            switch (type) 
            {
                case ProxyConfig.ProxyType.DEFAULT_PROXY: {
                    useIESettings.Checked = true;
                    break;
                }

                case ProxyConfig.ProxyType.DIRECT_CONNECTION: {
                    directConnection.Checked = true;
                    break;
                }

                case ProxyConfig.ProxyType.CONFIGURED_PROXY: {
                    configureProxy.Checked = true;
                    break;
                }

                // Any unrecognised type falls back to the IE-settings choice.
                default: 
                {
                    // Don't expect to see this case in the default implementation
                    useIESettings.Checked = true;
                    break;
                }
            }
        }

        private ProxyConfig.ProxyType GetServiceConnType() 
        {
            // The first checked button in this order decides the result; its tag must already hold
            // a ProxyType.
            RadioButton[] rbs = new [] { configureProxy, directConnection, useIESettings };

            foreach (RadioButton rb in rbs) 
            {
                if (rb.Checked) 
                {
                    return (ProxyConfig.ProxyType)rb.Tag;
                }
            }

            // Debug.Fail stops only debug builds; otherwise the method returns DIRECT_CONNECTION.
            Debug.Fail("At least one of radiobuttons should be checked");
            return ProxyConfig.ProxyType.DIRECT_CONNECTION;
        }

        private void ConfigureProxyChanged(object sender,
            EventArgs e) 
        {
            // The server and port fields and the auth checkbox follow the configured-proxy choice.
            serverLabel.Enabled = configureProxy.Checked;
            portLabel.Enabled = configureProxy.Checked;
            server.Enabled = configureProxy.Checked;
            port.Enabled = configureProxy.Checked;
            authRequired.Enabled = configureProxy.Checked;

            // Credentials are enabled only when both conditions hold. For example, choosing a
            // direct connection disables authRequired, so the credential boxes are disabled even
            // if the box stays ticked.
            SetCredentialsControlsEnabledStatus(authRequired.Enabled && authRequired.Checked);

            // Switching buttons raises CheckedChanged on both of them, and only the newly checked
            // one reports the change.
            if (configureProxy.Checked) 
            {
                FireOptionsChanged();
            }
        }

        private void AuthRequiredChanged(object sender,
            EventArgs e) 
        {
            // While the checkbox is disabled, the credential state set by ConfigureProxyChanged is
            // left untouched.
            if (authRequired.Enabled) 
            {
                SetCredentialsControlsEnabledStatus(authRequired.Checked);
            }
            FireOptionsChanged();
        }

        private void SetCredentialsControlsEnabledStatus(bool status) 
        {
            userNameLabel.Enabled = status;
            passwordLabel.Enabled = status;
            userName.Enabled = status;
            password.Enabled = status;
        }

        private void UseIESettingsChanged(object sender,
          EventArgs e) 
        {
            // The handler of the button being unchecked stays silent, so each switch is reported
            // once.
            if (useIESettings.Checked) 
            {
                FireOptionsChanged();
            }
        }

        private void DirectConnectionChanged(object sender,
          EventArgs e) 
        {
            if (directConnection.Checked) 
            {
                FireOptionsChanged();
            }
        }

        void PasswordChanged(object sender, System.EventArgs e) 
        {
            // Text fields report through the base-class helpers: a simple helper here and a URL
            // helper for the server.
            HandleSimpleFieldChange(password);
        }

        void UserNameChanged(object sender, System.EventArgs e) 
        {
            HandleSimpleFieldChange(userName);
        }

        void PortChanged(object sender, System.EventArgs e) 
        {
            // The port has no field helper, so it signals the change directly.
            FireOptionsChanged();
        }

        void ServerChanged(object sender, System.EventArgs e) 
        {
            HandleUrlFieldChange(server);
        }
    }
}
