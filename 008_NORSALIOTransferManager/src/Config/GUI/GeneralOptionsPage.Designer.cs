namespace NORSALIO.TransferManager.Config.GUI {
    
    
    partial class GeneralOptionsPage : global::System.Windows.Forms.UserControl {
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage generalTabPage;
        private System.Windows.Forms.ImageList generalOptionsPageIL;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnProxyConfig;
        private System.Windows.Forms.Panel contentsPanel;
        private System.Windows.Forms.Panel topPanel;
        private Trustbridge.Windows.Controls.BevelLine bevelLine1;
        private System.Windows.Forms.Label titleLbl;
        private System.Windows.Forms.Panel passwordControls;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label loginIconLbl;
        private System.Windows.Forms.TextBox loginTxt;
        private System.Windows.Forms.TextBox pwdTxt;
        private System.Windows.Forms.TextBox urlTxt;
        private System.Windows.Forms.Label pwdLbl;
        private System.Windows.Forms.Label loginLbl;
        private System.Windows.Forms.Label urlLbl;
        private System.Windows.Forms.Panel ssoPanel;
        private System.Windows.Forms.TextBox ticketServerUrl;
        private System.Windows.Forms.Label thruTicketServerLabel;
        private System.Windows.Forms.ToolTip toolTip;

        #region ThisIsInitializeComponentMethod
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralOptionsPage));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.generalTabPage = new System.Windows.Forms.TabPage();
            this.btnProxyConfig = new System.Windows.Forms.Button();
            this.contentsPanel = new System.Windows.Forms.Panel();
            this.ssoPanel = new System.Windows.Forms.Panel();
            this.ticketServerUrl = new System.Windows.Forms.TextBox();
            this.thruTicketServerLabel = new System.Windows.Forms.Label();
            this.passwordControls = new System.Windows.Forms.Panel();
            this.loginTxt = new System.Windows.Forms.TextBox();
            this.pwdTxt = new System.Windows.Forms.TextBox();
            this.urlTxt = new System.Windows.Forms.TextBox();
            this.pwdLbl = new System.Windows.Forms.Label();
            this.loginLbl = new System.Windows.Forms.Label();
            this.urlLbl = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.loginIconLbl = new System.Windows.Forms.Label();
            this.generalOptionsPageIL = new System.Windows.Forms.ImageList(this.components);
            this.topPanel = new System.Windows.Forms.Panel();
            this.bevelLine1 = new Trustbridge.Windows.Controls.BevelLine();
            this.titleLbl = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl.SuspendLayout();
            this.generalTabPage.SuspendLayout();
            this.contentsPanel.SuspendLayout();
            this.ssoPanel.SuspendLayout();
            this.passwordControls.SuspendLayout();
            this.panel1.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Anchor = System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right;
            this.tabControl.Controls.Add(this.generalTabPage);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(488, 424);
            this.tabControl.TabIndex = 0;
            // 
            // generalTabPage
            // 
            this.generalTabPage.Controls.Add(this.contentsPanel);
            this.generalTabPage.Controls.Add(this.topPanel);
            this.generalTabPage.Location = new System.Drawing.Point(4, 22);
            this.generalTabPage.Name = "generalTabPage";
            this.generalTabPage.Size = new System.Drawing.Size(480, 398);
            this.generalTabPage.TabIndex = 0;
            this.generalTabPage.Text = "General";
            // 
            // btnProxyConfig
            // 
            this.btnProxyConfig.Location = new System.Drawing.Point(295, 284);
            this.btnProxyConfig.Name = "btnProxyConfig";
            this.btnProxyConfig.Size = new System.Drawing.Size(151, 23);
            this.btnProxyConfig.TabIndex = 20;
            this.btnProxyConfig.Text = "Configure Proxy &Settings...";
            this.btnProxyConfig.UseVisualStyleBackColor = true;
            this.btnProxyConfig.Click += new System.EventHandler(this.OnConfigureProxy);
            // 
            // contentsPanel
            // 
            this.contentsPanel.Controls.Add(this.btnProxyConfig);
            this.contentsPanel.Controls.Add(this.ssoPanel);
            this.contentsPanel.Controls.Add(this.passwordControls);
            this.contentsPanel.Controls.Add(this.panel1);
            this.contentsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentsPanel.Location = new System.Drawing.Point(0, 37);
            this.contentsPanel.Name = "contentsPanel";
            this.contentsPanel.Size = new System.Drawing.Size(480, 361);
            this.contentsPanel.TabIndex = 22;
            // 
            // ssoPanel
            // 
            this.ssoPanel.Controls.Add(this.ticketServerUrl);
            this.ssoPanel.Controls.Add(this.thruTicketServerLabel);
            this.ssoPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ssoPanel.Location = new System.Drawing.Point(66, 149);
            this.ssoPanel.Name = "ssoPanel";
            this.ssoPanel.Size = new System.Drawing.Size(414, 100);
            this.ssoPanel.TabIndex = 2;
            // 
            // ticketServerUrl
            // 
            this.ticketServerUrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ticketServerUrl.Location = new System.Drawing.Point(139, 13);
            this.ticketServerUrl.Name = "ticketServerUrl";
            this.ticketServerUrl.Size = new System.Drawing.Size(257, 20);
            this.ticketServerUrl.TabIndex = 20;
            this.ticketServerUrl.Text = "server url";
            this.toolTip.SetToolTip(this.ticketServerUrl, "You cannot change THRU Ticket Server URL because your administrator prohibited ed" +
                    "iting THRU connection parameters");
            this.ticketServerUrl.TextChanged += new System.EventHandler(this.FireOptionsChanged);
            // 
            // thruTicketServerLabel
            // 
            this.thruTicketServerLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.thruTicketServerLabel.Location = new System.Drawing.Point(2, 16);
            this.thruTicketServerLabel.Name = "thruTicketServerLabel";
            this.thruTicketServerLabel.Size = new System.Drawing.Size(154, 20);
            this.thruTicketServerLabel.TabIndex = 19;
            this.thruTicketServerLabel.Text = "THRU Ticket Server &URL:";
            // 
            // passwordControls
            // 
            this.passwordControls.Controls.Add(this.loginTxt);
            this.passwordControls.Controls.Add(this.pwdTxt);
            this.passwordControls.Controls.Add(this.urlTxt);
            this.passwordControls.Controls.Add(this.pwdLbl);
            this.passwordControls.Controls.Add(this.loginLbl);
            this.passwordControls.Controls.Add(this.urlLbl);
            this.passwordControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.passwordControls.Location = new System.Drawing.Point(66, 0);
            this.passwordControls.Name = "passwordControls";
            this.passwordControls.Size = new System.Drawing.Size(414, 149);
            this.passwordControls.TabIndex = 1;
            // 
            // loginTxt
            // 
            this.loginTxt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.loginTxt.Location = new System.Drawing.Point(109, 51);
            this.loginTxt.Name = "loginTxt";
            this.loginTxt.Size = new System.Drawing.Size(232, 20);
            this.loginTxt.TabIndex = 20;
            this.loginTxt.Text = "username";
            this.toolTip.SetToolTip(this.loginTxt, "You cannot change username because your administrator prohibited editing THRU co" +
                    "nnection parameters");
            this.loginTxt.TextChanged += new System.EventHandler(this.FireOptionsChanged);
            // 
            // pwdTxt
            // 
            this.pwdTxt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pwdTxt.Location = new System.Drawing.Point(109, 91);
            this.pwdTxt.Name = "pwdTxt";
            this.pwdTxt.PasswordChar = '*';
            this.pwdTxt.Size = new System.Drawing.Size(232, 20);
            this.pwdTxt.TabIndex = 22;
            this.pwdTxt.Text = "password";
            this.toolTip.SetToolTip(this.pwdTxt, "You cannot change password because your administrator prohibited editing THRU co" +
                    "nnection parameters");
            this.pwdTxt.TextChanged += new System.EventHandler(this.FireOptionsChanged);
            // 
            // urlTxt
            // 
            this.urlTxt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.urlTxt.Location = new System.Drawing.Point(109, 12);
            this.urlTxt.Name = "urlTxt";
            this.urlTxt.Size = new System.Drawing.Size(287, 20);
            this.urlTxt.TabIndex = 18;
            this.urlTxt.Text = "server url";
            this.toolTip.SetToolTip(this.urlTxt, "You cannot change THRU Server URL because your administrator prohibited editing " +
                    "THRU connection parameters");
            this.urlTxt.TextChanged += new System.EventHandler(this.FireOptionsChanged);
            // 
            // pwdLbl
            // 
            this.pwdLbl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pwdLbl.Location = new System.Drawing.Point(5, 94);
            this.pwdLbl.Name = "pwdLbl";
            this.pwdLbl.Size = new System.Drawing.Size(104, 15);
            this.pwdLbl.TabIndex = 21;
            this.pwdLbl.Text = "&Password:";
            // 
            // loginLbl
            // 
            this.loginLbl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.loginLbl.Location = new System.Drawing.Point(5, 54);
            this.loginLbl.Name = "loginLbl";
            this.loginLbl.Size = new System.Drawing.Size(104, 15);
            this.loginLbl.TabIndex = 19;
            this.loginLbl.Text = "User&name:";
            // 
            // urlLbl
            // 
            this.urlLbl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.urlLbl.Location = new System.Drawing.Point(5, 14);
            this.urlLbl.Name = "urlLbl";
            this.urlLbl.Size = new System.Drawing.Size(104, 16);
            this.urlLbl.TabIndex = 17;
            this.urlLbl.Text = "THRU Server &URL:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.loginIconLbl);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(66, 361);
            this.panel1.TabIndex = 0;
            // 
            // loginIconLbl
            // 
            this.loginIconLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.loginIconLbl.ImageIndex = 0;
            this.loginIconLbl.ImageList = this.generalOptionsPageIL;
            this.loginIconLbl.Location = new System.Drawing.Point(11, 15);
            this.loginIconLbl.Name = "loginIconLbl";
            this.loginIconLbl.Size = new System.Drawing.Size(48, 48);
            this.loginIconLbl.TabIndex = 18;
            this.loginIconLbl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // generalOptionsPageIL
            // 
            this.generalOptionsPageIL.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("generalOptionsPageIL.ImageStream")));
            this.generalOptionsPageIL.TransparentColor = System.Drawing.Color.Lime;
            this.generalOptionsPageIL.Images.SetKeyName(0, "");
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.bevelLine1);
            this.topPanel.Controls.Add(this.titleLbl);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(480, 37);
            this.topPanel.TabIndex = 21;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(149, 23);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(315, 2);
            this.bevelLine1.TabIndex = 20;
            // 
            // titleLbl
            // 
            this.titleLbl.Location = new System.Drawing.Point(3, 17);
            this.titleLbl.Name = "titleLbl";
            this.titleLbl.Size = new System.Drawing.Size(152, 14);
            this.titleLbl.TabIndex = 21;
            this.titleLbl.Text = "Connection to THRU Server";
            // 
            // toolTip
            // 
            this.toolTip.Active = false;
            this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // GeneralOptionsPage
            // 
            this.Controls.Add(this.tabControl);
            this.Name = "GeneralOptionsPage";
            this.Size = new System.Drawing.Size(488, 424);
            this.tabControl.ResumeLayout(false);
            this.generalTabPage.ResumeLayout(false);
            this.contentsPanel.ResumeLayout(false);
            this.ssoPanel.ResumeLayout(false);
            this.ssoPanel.PerformLayout();
            this.passwordControls.ResumeLayout(false);
            this.passwordControls.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region ThisIsDisposeMethod
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) { 
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
