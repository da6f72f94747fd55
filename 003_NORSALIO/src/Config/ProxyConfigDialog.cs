/*
 * Modal form for editing a ProxyConfig. The constructor loads the given config, or an empty one
 * for null, into three radio buttons, server and port fields, an authorization checkbox and
 * credential fields. Change handlers enable the dependent controls and the OK button as the user
 * edits. Only OK replaces the held config with a new one built from the controls; after Cancel the
 * ProxyConfig property still returns the config passed in.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NORSALIO.Common.CollectionUtils;
using System.Web;

namespace NORSALIO.Config {
	public class ProxyConfigDialog : Form {
        /// <summary>
        /// The placeholder is filled with the system proxy URL or "not configured".
        /// </summary>
        private const string IE_TEXT = "Always &use IE proxy settings ({0})";
        #region GUI widgets
        private RadioButton useIESettings;
        private RadioButton directConnection;
        private RadioButton configureProxy;
        private Label serverLabel;
        private Label portLabel;
        private Label userNameLabel;
        private Label passwordLabel;
        private CheckBox authRequired;
        private TextBox server;
        private NumericUpDown port;
        private TextBox userName;
        private TextBox password;
        private Button ok;
        private Button cancel;
        #endregion

		private ProxyConfig proxyConfig = null;

	    private System.ComponentModel.IContainer components = null;

        public ProxyConfigDialog(ProxyConfig proxyConfig) {
            // A null argument is replaced so the control loading below always has an object to
            // read.
            this.proxyConfig = (proxyConfig != null) ? proxyConfig : NORSALIO.Config.ProxyConfig.Empty();
            
            InitializeComponent();

            // Tags must be set before any handler calls GetServiceConnType, which casts the
            // checked button's Tag to ProxyType; the designer leaves useIESettings.Tag as an empty
            // string.
            useIESettings.Tag = ProxyConfig.ProxyType.DEFAULT_PROXY;
            directConnection.Tag = ProxyConfig.ProxyType.DIRECT_CONNECTION;
            configureProxy.Tag = ProxyConfig.ProxyType.CONFIGURED_PROXY;

            useIESettings.Text = string.Format(IE_TEXT, GetIEProxyDescription(this.proxyConfig));

            // Order matters: checking configureProxy fires its handler, which enables server, port
            // and checkbox; setting authRequired.Checked afterward then enables the credential
            // fields because the checkbox is already enabled. Setting server.Text fires its
            // handler too, and SetButtonOkStatus runs once more for the final state.
            SetServiceConnType(this.proxyConfig.ServiceConnectionType);
            server.Text = this.proxyConfig.Address;
		    // NumericUpDown throws ArgumentOutOfRangeException if the stored port is outside 0 to
		    // 65535.
		    port.Value = this.proxyConfig.Port;
            authRequired.Checked = this.proxyConfig.IsAuthRequired;
            userName.Text = this.proxyConfig.Username;
            password.Text = this.proxyConfig.Password;
            SetButtonOkStatus();
        }

        public ProxyConfig ProxyConfig {
            get { return proxyConfig; }
        }

        private void btnOk_Click(object sender, System.EventArgs e) {
            
            // Every field is captured whatever mode is chosen, so server and credentials are kept
            // even when another option is selected; all text values are trimmed, the password
            // included.
            this.proxyConfig = new ProxyConfig(GetServiceConnType(), 
                server.Text.Trim(), (int) port.Value, authRequired.Checked, 
                userName.Text.Trim(), password.Text.Trim() );
        }

        private void SetButtonOkStatus() {
            // Only an explicit proxy needs input: a server, plus a username when authorization is
            // checked; the password may stay empty. E.g. configured proxy, server "p",
            // authorization checked, no username: OK is disabled.
            bool enabled = true;
            if(GetServiceConnType() == ProxyConfig.ProxyType.CONFIGURED_PROXY) {
                if(Is.NullOrEmpty(server.Text.Trim()))
                    enabled = false;
                if (authRequired.Checked) {
                    if (Is.NullOrEmpty(userName.Text.Trim())) {
                        enabled = false;
                    }
                }

            }
            ok.Enabled = enabled;
        }
        
        private ProxyConfig.ProxyType GetServiceConnType() {
            // Checked in this order and the first checked button wins; radio buttons in one
            // container uncheck each other, so one match is expected.
            RadioButton[] buttons = new RadioButton[] {configureProxy, directConnection, useIESettings};
            foreach(RadioButton button in buttons) {
                if(button.Checked)
                    return (ProxyConfig.ProxyType) button.Tag;
            }
            System.Diagnostics.Debug.Fail("At least one of radiobuttons should be checked");                
            // Fallback after the debug assertion when no button is checked.
            return ProxyConfig.ProxyType.DIRECT_CONNECTION;
        }

        private void SetServiceConnType(ProxyConfig.ProxyType type) {
            switch(type) {
                case ProxyConfig.ProxyType.DEFAULT_PROXY: useIESettings.Checked = true; break;
                case ProxyConfig.ProxyType.DIRECT_CONNECTION: directConnection.Checked = true; break;
                case ProxyConfig.ProxyType.CONFIGURED_PROXY: configureProxy.Checked = true; break;
                // Any value outside the three members, such as 0, selects the system default
                // option.
                default: useIESettings.Checked = true; break;
            }
        }

        private void rbtConfigureProxy_CheckedChanged(object sender, EventArgs e) {
            // Runs both when the button becomes checked and when it is unchecked, so leaving this
            // mode disables all its controls.
            serverLabel.Enabled = configureProxy.Checked;
            portLabel.Enabled = configureProxy.Checked;
            server.Enabled = configureProxy.Checked;
            port.Enabled = configureProxy.Checked;
            authRequired.Enabled = configureProxy.Checked;
            // Credentials are enabled only when the checkbox is both enabled and checked.
            SetCredentialsControlsEnabledStatus(authRequired.Enabled && authRequired.Checked);
            SetButtonOkStatus();
        }

        private void cbxAuthRequired_CheckedChanged(object sender, EventArgs e) {
            // While the checkbox is disabled, toggling it leaves the credential fields alone;
            // rbtConfigureProxy_CheckedChanged enables them later if it is checked.
            if (authRequired.Enabled) {
                SetCredentialsControlsEnabledStatus(authRequired.Checked);
            }
            SetButtonOkStatus();
        }

        private void SetCredentialsControlsEnabledStatus(bool status) {
            userNameLabel.Enabled = status;
            passwordLabel.Enabled = status;
            userName.Enabled = status;
            password.Enabled = status;
        }

        /// <summary>
        /// The password box has no such handler because OK does not depend on it.
        /// </summary>
        private void tbxUsername_TextChanged(object sender, EventArgs e) {
            SetButtonOkStatus();
        }

        private void tbxServer_TextChanged(object sender, EventArgs e) {
            SetButtonOkStatus();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.useIESettings = new System.Windows.Forms.RadioButton();
            this.directConnection = new System.Windows.Forms.RadioButton();
            this.configureProxy = new System.Windows.Forms.RadioButton();
            this.serverLabel = new System.Windows.Forms.Label();
            this.portLabel = new System.Windows.Forms.Label();
            this.userNameLabel = new System.Windows.Forms.Label();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.authRequired = new System.Windows.Forms.CheckBox();
            this.server = new System.Windows.Forms.TextBox();
            this.port = new System.Windows.Forms.NumericUpDown();
            this.userName = new System.Windows.Forms.TextBox();
            this.password = new System.Windows.Forms.TextBox();
            this.ok = new System.Windows.Forms.Button();
            this.cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.port)).BeginInit();
            this.SuspendLayout();
            // 
            // useIESettings
            // 
            this.useIESettings.AutoSize = true;
            this.useIESettings.Checked = true;
            this.useIESettings.Location = new System.Drawing.Point(9, 8);
            this.useIESettings.Name = "useIESettings";
            this.useIESettings.Size = new System.Drawing.Size(158, 17);
            this.useIESettings.TabIndex = 0;
            this.useIESettings.TabStop = true;
            this.useIESettings.Tag = "";
            this.useIESettings.Text = "Always &use IE proxy settings";
            this.useIESettings.UseVisualStyleBackColor = true;
            // 
            // directConnection
            // 
            this.directConnection.AutoSize = true;
            this.directConnection.Location = new System.Drawing.Point(9, 31);
            this.directConnection.Name = "directConnection";
            this.directConnection.Size = new System.Drawing.Size(109, 17);
            this.directConnection.TabIndex = 10;
            this.directConnection.Text = "&Direct connection";
            this.directConnection.UseVisualStyleBackColor = true;
            // 
            // configureProxy
            // 
            this.configureProxy.AutoSize = true;
            this.configureProxy.Location = new System.Drawing.Point(9, 54);
            this.configureProxy.Name = "configureProxy";
            this.configureProxy.Size = new System.Drawing.Size(130, 17);
            this.configureProxy.TabIndex = 20;
            this.configureProxy.Text = "&Configure proxy server";
            this.configureProxy.UseVisualStyleBackColor = true;
            this.configureProxy.CheckedChanged += new System.EventHandler(this.rbtConfigureProxy_CheckedChanged);
            // 
            // serverLabel
            // 
            this.serverLabel.AutoSize = true;
            this.serverLabel.Enabled = false;
            this.serverLabel.Location = new System.Drawing.Point(26, 89);
            this.serverLabel.Name = "serverLabel";
            this.serverLabel.Size = new System.Drawing.Size(41, 13);
            this.serverLabel.TabIndex = 30;
            this.serverLabel.Text = "&Server:";
            // 
            // portLabel
            // 
            this.portLabel.AutoSize = true;
            this.portLabel.Enabled = false;
            this.portLabel.Location = new System.Drawing.Point(26, 121);
            this.portLabel.Name = "portLabel";
            this.portLabel.Size = new System.Drawing.Size(29, 13);
            this.portLabel.TabIndex = 50;
            this.portLabel.Text = "&Port:";
            // 
            // userNameLabel
            // 
            this.userNameLabel.AutoSize = true;
            this.userNameLabel.Enabled = false;
            this.userNameLabel.Location = new System.Drawing.Point(48, 176);
            this.userNameLabel.Name = "userNameLabel";
            this.userNameLabel.Size = new System.Drawing.Size(58, 13);
            this.userNameLabel.TabIndex = 80;
            this.userNameLabel.Text = "User&name:";
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Enabled = false;
            this.passwordLabel.Location = new System.Drawing.Point(48, 201);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(56, 13);
            this.passwordLabel.TabIndex = 100;
            this.passwordLabel.Text = "Pass&word:";
            // 
            // authRequired
            // 
            this.authRequired.AutoSize = true;
            this.authRequired.Enabled = false;
            this.authRequired.Location = new System.Drawing.Point(29, 148);
            this.authRequired.Name = "authRequired";
            this.authRequired.Size = new System.Drawing.Size(156, 17);
            this.authRequired.TabIndex = 70;
            this.authRequired.Text = "Proxy &authorization required";
            this.authRequired.UseVisualStyleBackColor = true;
            this.authRequired.CheckedChanged += new System.EventHandler(this.cbxAuthRequired_CheckedChanged);
            // 
            // server
            // 
            this.server.Enabled = false;
            this.server.Location = new System.Drawing.Point(65, 86);
            this.server.Name = "server";
            this.server.Size = new System.Drawing.Size(265, 20);
            this.server.TabIndex = 40;
            this.server.TextChanged += new System.EventHandler(this.tbxServer_TextChanged);
            // 
            // port
            // 
            this.port.Enabled = false;
            this.port.Location = new System.Drawing.Point(65, 119);
            this.port.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.port.Name = "port";
            this.port.Size = new System.Drawing.Size(61, 20);
            this.port.TabIndex = 60;
            // 
            // userName
            // 
            this.userName.Enabled = false;
            this.userName.Location = new System.Drawing.Point(112, 173);
            this.userName.Name = "userName";
            this.userName.Size = new System.Drawing.Size(218, 20);
            this.userName.TabIndex = 90;
            this.userName.TextChanged += new System.EventHandler(this.tbxUsername_TextChanged);
            // 
            // password
            // 
            this.password.Enabled = false;
            this.password.Location = new System.Drawing.Point(112, 198);
            this.password.Name = "password";
            this.password.PasswordChar = '*';
            this.password.Size = new System.Drawing.Size(218, 20);
            this.password.TabIndex = 110;
            // 
            // ok
            // 
            this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok.Location = new System.Drawing.Point(174, 232);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(75, 23);
            this.ok.TabIndex = 12;
            this.ok.Text = "OK";
            this.ok.UseVisualStyleBackColor = true;
            this.ok.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // cancel
            // 
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.Location = new System.Drawing.Point(255, 232);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(75, 23);
            this.cancel.TabIndex = 13;
            this.cancel.Text = "Cancel";
            this.cancel.UseVisualStyleBackColor = true;
            // 
            // ProxyConfigDialog
            // 
            this.AcceptButton = this.ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancel;
            this.ClientSize = new System.Drawing.Size(342, 262);
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.password);
            this.Controls.Add(this.userName);
            this.Controls.Add(this.port);
            this.Controls.Add(this.server);
            this.Controls.Add(this.authRequired);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.userNameLabel);
            this.Controls.Add(this.portLabel);
            this.Controls.Add(this.serverLabel);
            this.Controls.Add(this.configureProxy);
            this.Controls.Add(this.directConnection);
            this.Controls.Add(this.useIESettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProxyConfigDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Proxy Settings";
            ((System.ComponentModel.ISupportInitialize)(this.port)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private static string GetIEProxyDescription(ProxyConfig proxyConfig) {
            // DefaultProxyUrl probes the system proxy on each read, so it runs twice when a proxy
            // URL exists.
            return proxyConfig.DefaultProxyUrl == null ? "not configured" : proxyConfig.DefaultProxyUrl;
        }

    }

}
