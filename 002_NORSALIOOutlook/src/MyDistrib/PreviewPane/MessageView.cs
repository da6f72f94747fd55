/*
 * Shows a message in a supplied web browser control, optionally next to a read-only text tab
 * holding a second, protected message. PerformInit chooses the layout: with no protected text the
 * browser is docked straight into this control; otherwise a two-tab TabControl holds the browser
 * and a text box. SetNewContents clears the current children before rebuilding, so it can be
 * called repeatedly to swap content.
 */
using System.Drawing;
using System.Windows.Forms;

using AxSHDocVw;
using NORSALIO.Common;

namespace NORSALIO.Outlook.MyDistrib.PreviewPane
{
    public class MessageView : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public MessageView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passing an empty protected message sends PerformInit down the browser-only path.
        /// </summary>
        public MessageView(AxWebBrowser browser)
        {
            InitializeComponent();
            PerformInit(browser, "");
        }

        // view management
        //-------------------------------------------------
        private void PerformInit(AxWebBrowser browser, string protectedMsg)
        {
            if (CollectionUtils.Is.NullOrEmpty(protectedMsg))                
            {
                InitBrowserView(browser);
            }
            else
            {
                InitTabbedView(browser, protectedMsg);
            }
        }

        private void InitTabbedView(AxWebBrowser browser, string protectedMsg)
        {

            // Layout is suspended so adding the tab control and both pages costs one layout pass,
            // run by ResumeLayout(true).
            SuspendLayout();
            var theContainer = new TabControl();
            theContainer.Dock = DockStyle.Fill;

            TabPage browserTab = new TabPage("Message");
            InitBrowser(browser);
            browserTab.Controls.Add(browser);

            TabPage protectedMsgTab = new TabPage("Private Message");
            TextBox textBox = CreateProtectedMsgTextBox(protectedMsg);
            protectedMsgTab.Controls.Add(textBox);

            // Pages appear in array order, so the browser tab comes first and is the one selected
            // by default.
            theContainer.TabPages.AddRange(new TabPage[]{browserTab, protectedMsgTab});
            Controls.Add(theContainer);
            ResumeLayout(true);
        }

        public void SetNewContents(AxWebBrowser browser, string protectedMsg)
        {
            // Removing the previous browser or tab control first keeps a repeat call from stacking
            // a second docked control over the old one.
            Controls.Clear();
            PerformInit(browser, protectedMsg);
        }

        private static TextBox CreateProtectedMsgTextBox(string msg)
        {
            // A read-only TextBox would normally take the Control colour, so the Window colour
            // keeps it looking like ordinary text.
            return new TextBox()
            {
                Text = msg,
                Dock = DockStyle.Fill,
                Multiline = true,
                WordWrap = true,
                ScrollBars = ScrollBars.Vertical,
                ReadOnly = true,
                BackColor = Color.FromKnownColor(KnownColor.Window)
            };
        }

        private static void InitBrowser(AxWebBrowser browser)
        {
            // Fill docking makes the browser follow its parent's size, whether that parent is this
            // control or a tab page.
            browser.Dock = DockStyle.Fill;
        }

        private void InitBrowserView(AxWebBrowser browser)
        {
            SuspendLayout();
            InitBrowser(browser);
            Controls.Add(browser);
            ResumeLayout(true);
        }

        // Win designer
        //-------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "MessageView";
            Size = new System.Drawing.Size(354, 179);
            ResumeLayout(false);
        }
    }
}
