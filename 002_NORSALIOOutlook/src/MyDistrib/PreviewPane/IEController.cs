/*
 * Hosts an embedded web browser control as a preview pane. It navigates to a start address once
 * the control's window handle exists, writes body text straight into the loaded document and
 * intercepts link clicks. The constructor either starts at once or waits for HandleCreated.
 * NavigateComplete2 then writes any body text queued before a document was ready and installs a
 * custom UI handler on the new document. BeforeNavigate2 lets through navigations started by
 * Navigate, cancels all others and passes http, https and mailto targets to the shell, and Dispose
 * unhooks the events and clears the UI handler.
 */
using System;
using System.Windows.Forms;
using NORSALIO.Common;
using log4net;

namespace NORSALIO.Outlook.MyDistrib.PreviewPane
{
	public class IEController : IIEController, IDisposable
	{
		/// <summary>
		/// Verb passed to DoVerb to UI-activate the browser control.
		/// </summary>
		private const int OleIVerbUIActivate = -4;

		private AxSHDocVw.AxWebBrowser browser; 
		private MsHtmHstInterop.ICustomDoc doc;
		private MsHtmHstInterop.IDocHostUIHandler uiHandler;
		private IUserMessage userMessage;
		/// <summary>
		/// Set by Activate and never reset, so every later write and completed navigation
		/// UI-activates the control.
		/// </summary>
		private bool activate = false;
		private bool ownNavigation = false;
		/// <summary>
		/// Holds a target requested before the handle existed; Start replays it, or about:blank
		/// when none was stored.
		/// </summary>
		private string url = string.Empty;
		private string html = string.Empty;
		private string body = string.Empty;

		private static ILog log = LogManager.GetLogger(typeof(IEController));

		public IEController(AxSHDocVw.AxWebBrowser browser, IUserMessage userMessage)
		{
            this.userMessage = userMessage;
			this.browser = browser;
		    if (browser.IsHandleCreated)
		    {
		        Start();
		    }
		    else
		    {
		        browser.HandleCreated += browser_HandleCreated;
            }

			this.browser.NavigateComplete2 += new AxSHDocVw.DWebBrowserEvents2_NavigateComplete2EventHandler(this.NavigateComplete2);
			this.browser.BeforeNavigate2 += new AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2EventHandler(browser_BeforeNavigate2);
		}

		[System.Runtime.InteropServices.DllImport("shell32", EntryPoint = "ShellExecute")] 
		private static extern IntPtr ShellExecute(IntPtr hWnd, string operation, string file, string parameters, string directory, int flags);

		public void Activate() 
		{
			this.activate = true;
		}

        /// <summary>
        /// With a loaded document, the text replaces its contents through clear, write and close.
        /// Otherwise it is kept in body and written by NavigateComplete2 once a navigation
        /// completes.
        /// </summary>
        public void SetBodyText(string text)
        {
            if (browser != null)
            {
                mshtml.IHTMLDocument2 d2 = (mshtml.IHTMLDocument2)browser.Document;
                if (d2 != null)
                {
                    d2.clear();	
                    if (activate) 
                    {
                        browser.DoVerb(OleIVerbUIActivate);
                    }
                    object[] objs = new object[]{text};
                    d2.write(objs);
                    d2.close();
                    return;
                }
            }
            body = text;
        }

        public void SetHtmlText(string text)
		{
			html = text;
		}

		private void Start()
		{
		    if (this.url == string.Empty)
		    {
		        this.url = "about:blank";
		    }

            Navigate(this.url);
        }

        public void Navigate(string url)
        {
            log.Debug("Navigate");
            // Without a handle the browser cannot navigate, so the address is only stored for
            // Start to use from browser_HandleCreated.
            if (!browser.IsHandleCreated)
            {
                this.url = url;
            }
            else
            {
                /* Navigating */
                object o1 = 0;
                // Empty optional arguments, with zero navigation flags.
                object o2 = string.Empty;
                object o3 = string.Empty;
                object o4 = string.Empty;
                // BeforeNavigate2 comes inside Navigate, so only this navigation is let through.
                ownNavigation = true;
                try
                {
                    browser.Navigate(url, ref o1, ref o2, ref o3, ref o4);
                }
                finally
                {
                    // Cleared in finally as well, so a navigation that throws or raises no
                    // BeforeNavigate2 cannot leave the next user navigation allowed.
                    ownNavigation = false;
                }
            }
        }

		private void NavigateComplete2( object sender, AxSHDocVw.DWebBrowserEvents2_NavigateComplete2Event e )
		{
            try
            {
                log.Debug("Navigate completed");
                if (activate) browser.DoVerb(OleIVerbUIActivate);
                if (html != string.Empty)
                {
                    // When html text was set, the stored url is treated as a file path and deleted
                    // after the page has loaded, and html is emptied so this happens once.
                    System.IO.File.Delete(url);
                    html = string.Empty;
                }
                if (body != string.Empty)
                {
                    this.SetBodyText(body);
                    body = string.Empty;
                }
                // Runs after every completed navigation and reads browser.Document again, so the
                // handler is set on whichever document is current.
                RegisterUiHandler();
            }
            catch(Exception ex)
            {
                userMessage.ShowError(ex);
            }
		}

		private void RegisterUiHandler()
		{
			uiHandler = new PreviewPaneIEDocHost();
			doc = (MsHtmHstInterop.ICustomDoc)this.browser.Document;
			doc.SetUIHandler(uiHandler);
		}

        public void Dispose()
        {
            log.Debug("Dispose");
            this.browser.NavigateComplete2 -= new AxSHDocVw.DWebBrowserEvents2_NavigateComplete2EventHandler(this.NavigateComplete2);
            this.browser.BeforeNavigate2 -= new AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2EventHandler(browser_BeforeNavigate2);
            try
            {
                // The COM document may already be released, so InvalidComObjectException is only
                // logged and the remaining fields are still cleared.
                doc.SetUIHandler(null);
            }catch(System.Runtime.InteropServices.InvalidComObjectException e)
            {
                log.Debug("Error while disposing ICustomDoc", e);
            }
            doc = null;
            browser = null;
            uiHandler = null;
        }

        private void browser_HandleCreated(object sender, EventArgs e)
        {
            try
            {
                // Unsubscribes first so Start runs only on the first handle creation.
                browser.HandleCreated -= browser_HandleCreated;
                Start();
            }
            catch(Exception ex)
            {
                userMessage.ShowError(ex);
            }
        }

        private void browser_BeforeNavigate2(object sender, AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2Event e)
        {
            try
            {
                if (ownNavigation)
                {
                    // Clearing the flag at once means any further BeforeNavigate2 raised during
                    // the same Navigate call is cancelled.
                    ownNavigation = false;
                    return;
                }
                // Every other navigation inside the pane is cancelled, so the pane never leaves its
                // current document; only absolute http, https and mailto targets are handed to the
                // shell, and anything else is just logged.
                e.cancel = true;
                string target = e.uRL as string;
                if (IsExternalLink(target))
                {
                    ShellExecute(IntPtr.Zero, "open", target, null, null, 0);
                }
                else
                {
                    log.Debug("Link not opened: " + target);
                }
            }
            catch (Exception ex)
            {
                userMessage.ShowError(ex);
            }
        }

        private static bool IsExternalLink(string target)
        {
            Uri uri;
            // A relative path fails TryCreate and returns false; an absolute target such as
            // about:blank parses but fails the scheme check below.
            if (string.IsNullOrEmpty(target) || !Uri.TryCreate(target, UriKind.Absolute, out uri))
            {
                return false;
            }
            return uri.Scheme == Uri.UriSchemeHttp
                || uri.Scheme == Uri.UriSchemeHttps
                || uri.Scheme == Uri.UriSchemeMailto;
        }
    }
}
