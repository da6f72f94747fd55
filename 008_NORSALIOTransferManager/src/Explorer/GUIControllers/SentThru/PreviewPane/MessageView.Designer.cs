using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.Utils;
using mshtml;
using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.PreviewPane
{
    partial class MessageView
    {
        #region Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.publicMessagePage = new System.Windows.Forms.TabPage();
            this.protectedMessagePage = new System.Windows.Forms.TabPage();
            this.topPanel = new System.Windows.Forms.Panel();
            this.browserPanel = new System.Windows.Forms.Panel();
            this.browser = new System.Windows.Forms.WebBrowser();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.browserPanel.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.publicMessagePage);
            this.tabControl.Controls.Add(this.protectedMessagePage);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl.Location = new System.Drawing.Point(2, 0);
            this.tabControl.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(924, 40);
            this.tabControl.TabIndex = 2;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.OnSelectPage);
            // 
            // publicMessagePage
            // 
            this.publicMessagePage.Location = new System.Drawing.Point(4, 22);
            this.publicMessagePage.Name = "publicMessagePage";
            this.publicMessagePage.Size = new System.Drawing.Size(916, 14);
            this.publicMessagePage.TabIndex = 0;
            this.publicMessagePage.Text = "Message";
            this.publicMessagePage.UseVisualStyleBackColor = true;
            // 
            // protectedMessagePage
            // 
            this.protectedMessagePage.Location = new System.Drawing.Point(4, 22);
            this.protectedMessagePage.Name = "protectedMessagePage";
            this.protectedMessagePage.Size = new System.Drawing.Size(918, 23);
            this.protectedMessagePage.TabIndex = 1;
            this.protectedMessagePage.Text = "Private Message";
            this.protectedMessagePage.UseVisualStyleBackColor = true;
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.tabControl);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.topPanel.Size = new System.Drawing.Size(926, 20);
            this.topPanel.TabIndex = 3;
            // 
            // browserPanel
            // 
            this.browserPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.browserPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.browserPanel.Controls.Add(this.browser);
            this.browserPanel.Location = new System.Drawing.Point(2, 20);
            this.browserPanel.Margin = new System.Windows.Forms.Padding(0);
            this.browserPanel.Name = "browserPanel";
            this.browserPanel.Size = new System.Drawing.Size(922, 631);
            this.browserPanel.TabIndex = 4;
            // 
            // browser
            // 
            this.browser.ContextMenuStrip = this.contextMenu;
            this.browser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browser.IsWebBrowserContextMenuEnabled = false;
            this.browser.Location = new System.Drawing.Point(0, 0);
            this.browser.MinimumSize = new System.Drawing.Size(20, 20);
            this.browser.Name = "browser";
            this.browser.Size = new System.Drawing.Size(920, 629);
            this.browser.TabIndex = 3;
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyMenuItem,
            this.toolStripMenuItem1,
            this.selectAllMenuItem});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(129, 54);
            // 
            // copyMenuItem
            // 
            this.copyMenuItem.Enabled = false;
            this.copyMenuItem.Image = global::Properties.Resources.CopyIcon;
            this.copyMenuItem.Name = "copyMenuItem";
            this.copyMenuItem.Size = new System.Drawing.Size(128, 22);
            this.copyMenuItem.Text = "&Copy";
            this.copyMenuItem.Click += new System.EventHandler(copyMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(125, 6);
            // 
            // selectAllMenuItem
            // 
            this.selectAllMenuItem.Name = "selectAllMenuItem";
            this.selectAllMenuItem.Size = new System.Drawing.Size(128, 22);
            this.selectAllMenuItem.Text = "Select &All";
            this.selectAllMenuItem.Click += new System.EventHandler(this.selectAllMenuItem_Click);
            // 
            // MessageView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.browserPanel);
            this.Controls.Add(this.topPanel);
            this.Name = "MessageView";
            this.Size = new System.Drawing.Size(926, 653);
            this.tabControl.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.browserPanel.ResumeLayout(false);
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage publicMessagePage;
        private System.Windows.Forms.TabPage protectedMessagePage;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.Panel browserPanel;
        private System.Windows.Forms.WebBrowser browser;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem copyMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem selectAllMenuItem;
    }
}
