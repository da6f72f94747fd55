/*
 * Shows a public message, and an optional private message, as HTML in an embedded WebBrowser. The
 * tab strip appears only when a private message exists. SetMessage opens a one-shot window for the
 * load caused by setting DocumentText. Any other navigation, such as a clicked link, is cancelled
 * and opened externally through OpenBrowser.AtUrl. Handlers for document focus, mouse-up and
 * context-menu events are attached on each DocumentCompleted. They drive the focus and selection
 * events and the Copy / Select All menu.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.Utils;
using mshtml;
using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.PreviewPane
{
    public partial class MessageView : UserControl
    {
        public event EventHandler BrowserGotFocus;
        public event EventHandler BrowserLostFocus;
        public event EventHandler SelectionChanged;

        private bool isBrowserFocused = false;

        /// <summary>
        /// OnSelectPage looks up SelectedTab here, so every tab page must be added in the
        /// constructor or the lookup throws KeyNotFoundException.
        /// </summary>
        private Dictionary<TabPage, NoArgsAction> tabHandler = new Dictionary<TabPage, NoArgsAction>();

        private string publicMessage;
        private string privateMessage;
        /// <summary>
        /// Set to true by SetMessage and cleared by the next Navigating; while it is false, every
        /// navigation is treated as a user-followed link.
        /// </summary>
        private bool navigationAllowed = false;


        public MessageView()
        {
            InitializeComponent();
            tabHandler.Add(publicMessagePage, OnSelectPublicMessage);
            tabHandler.Add(protectedMessagePage, OnSelectProtectedMessage);

            browser.AllowWebBrowserDrop = false;
            browser.Navigating += OnNavigating;
            browser.DocumentCompleted += OnDocumentCompleted;
        }

        public bool BrowserFocused {
            get {
                return isBrowserFocused;
            }
        }

        public void SetTabIndexes(int publicMessageTabTabIndex, int protectedMessageTabTabIndex, int browserTabIndex)
        { 
            publicMessagePage.TabStop = true;
            publicMessagePage.TabIndex = publicMessageTabTabIndex;
            protectedMessagePage.TabStop = true;
            protectedMessagePage.TabIndex = protectedMessageTabTabIndex;
            browser.TabStop = true;
            browser.TabIndex = browserTabIndex;
        }

        private void DoDispose()
        {
            this.browser.Navigating -= this.OnNavigating;
            this.browser.DocumentCompleted -= this.OnDocumentCompleted;
        }

        /// <summary>
        /// When a load is allowed, the focus and mouse-up handlers are removed from the outgoing
        /// document, so the next DocumentCompleted does not attach them twice.
        /// </summary>
        private void OnNavigating(Object sender, WebBrowserNavigatingEventArgs e)
        {
            if (!navigationAllowed)
            {
                OpenBrowser.AtUrl(e.Url.ToString());
                e.Cancel = true;
                return;
            }
            navigationAllowed = false;
            // There is no document yet on the first load, so there is nothing to detach.
            if (this.browser.Document == null)
            {
                return;
            }
            this.browser.Document.Focusing -= FireGotFocus;
            this.browser.Document.LosingFocus -= FireLostFocus;
            this.browser.Document.MouseUp -= FireSelectionChanged;
        }

        private void OnDocumentCompleted(Object sender, EventArgs args)
        {
            this.browser.Document.Focusing += FireGotFocus;
            this.browser.Document.LosingFocus += FireLostFocus;
            this.browser.Document.MouseUp += FireSelectionChanged;
            this.browser.Document.ContextMenuShowing += ContextMenuShowing;
        }

        private void ContextMenuShowing(Object sender, HtmlElementEventArgs e)
        {
            copyMenuItem.Enabled = CanCopy();
        }

        public void Init(IUserMessage userMessage) {
        }

        /// <summary>
        /// For example, ("&lt;p&gt;Hi&lt;/p&gt;", null) or ("&lt;p&gt;Hi&lt;/p&gt;", "") gives the
        /// browser-only view with a zero-height tab strip. A non-empty private message gives the
        /// tabbed view, which starts on the public page.
        /// </summary>
        public void SetNewContents(String publicMessage, String privateMessage)
        {
            this.publicMessage = publicMessage;
            this.privateMessage = privateMessage;
            if (!Is.NullOrEmpty(privateMessage))
            {
                InitTabbedView();
            } else {
                InitBrowserView();
            }
        }

        private void InitBrowserView() {
            topPanel.Height = 0;
            OnSelectPublicMessage();
        }
        private void InitTabbedView()
        {
            topPanel.Height = 20;
            tabControl.Enabled = false;
            tabControl.SelectTab(publicMessagePage);
            tabControl.Enabled = true;
            // Called directly because SelectedIndexChanged does not fire if the public page was
            // already selected, and the new text must still load.
            OnSelectPublicMessage();
        }

        private void OnSelectPublicMessage()
        {
            SetMessage(publicMessage);
        }

        private void OnSelectProtectedMessage()
        {
            SetMessage(privateMessage);
        }

        private void OnSelectPage(object sender, EventArgs e)
        {
            tabHandler[tabControl.SelectedTab]();
        }

        private void SetMessage(String message)
        {
            // Assigning DocumentText raises Navigating; this flag lets that one load through
            // instead of sending it to the external browser.
            navigationAllowed = true;
            // The browser is hidden during the swap and shown again in finally, even if the
            // assignment throws.
            bool wasVisible = this.browser.Visible;
            try {
                if (wasVisible) {
                    this.browser.Hide();
                }
                this.browser.DocumentText = message;
            } finally {
                if (wasVisible) {
                    this.browser.Show();
                }
            }
        }

        /// <summary>
        /// SelectionChanged is raised here directly, and even when there is no document, because
        /// the MouseUp path only reports left-button clicks.
        /// </summary>
        public void DoSelectAll()
        {
            HtmlDocument doc = browser.Document;
            if (doc != null)
            {
                object nothing = new object();
                doc.ExecCommand("SelectAll", false, nothing);
            }
            Fire.Event(SelectionChanged, this, new EventArgs());
        }

        /// <summary>
        /// Reads the selection through MSHTML COM interfaces. It returns true only when the
        /// selection is a text range holding at least one character. It returns false when there is
        /// no document, no IHTMLDocument2, or a non-text selection.
        /// </summary>
        public bool    CanCopy() {
            if (browser.Document != null)
            {
                IHTMLDocument2 doc = browser.Document.DomDocument as IHTMLDocument2;
                if (doc != null) {
                    IHTMLTxtRange range = doc.selection.createRange() as IHTMLTxtRange;
                    if (range != null && range.text != null && range.text.Length > 0) {
                        return true;
                    };
                }
            }
            return false;
        }

        public void DoCopy() {
            HtmlDocument doc = browser.Document;
            if (doc != null)
            {
                object nothing = new object();
                doc.ExecCommand("Copy", false, nothing);
            }
        }

        /// <summary>
        /// isBrowserFocused follows the document's Focusing and LosingFocus events and is what
        /// BrowserFocused returns.
        /// </summary>
        private void FireGotFocus(object sender, EventArgs args) {
            isBrowserFocused = true;
            Fire.Event(BrowserGotFocus, sender, args);
        }
        
        private void FireLostFocus(object sender, EventArgs args) {
            isBrowserFocused = false;
            Fire.Event(BrowserLostFocus, sender, args);
        }
        
        private void FireSelectionChanged(object sender, EventArgs args) {
            //It looks like the browser selection changes also as a result to a click via right mouse button.
            //In order to avoid this, we should check who has initiated the event.
            HtmlElementEventArgs casted = args as HtmlElementEventArgs;
            if ( casted != null && casted.MouseButtonsPressed == MouseButtons.Left) {
                Fire.Event(SelectionChanged, sender, args);
            }
        }

        private void copyMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            DoCopy();
        }

        private void selectAllMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            DoSelectAll();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose ();
                // Event detachment happens only on an explicit dispose, and only when components
                // exists; InitializeComponent always creates it.
                DoDispose();
            }
            base.Dispose (disposing);
        }

        private System.ComponentModel.IContainer components = null;

    }
}
