/*
 * Implements IBrowserController and IShortcutListener with fixed answers. Login, logout, shortcuts
 * and server switching do nothing, and Login never invokes its callbacks, unlike the operations of
 * DummyBrowser. The properties always return the same values: a logged-out state, the default
 * server key and a default policy.
 */
using System;
using NORSALIO.Browser.Controller;
using NORSALIO.WS;
using System.Windows.Forms;
using NORSALIO.Browser.ErrorHandler;
using NORSALIO.Common;

namespace NORSALIO.Browser.Dummy
{
    class DummyBrowserController : IBrowserController, IShortcutListener
    {
        #region IBrowserController members ===========================================

        public void Login(IServerKey server, params Action<NavigateArgs>[] operationCompleted)
        {
        }

        public void Logout()
        {
        }

        public BrowserState State
        {
            get { return BrowserState.LOGGED_OUT; }
        }

        /// <summary>
        /// A new default handler chain is built on every read, so two reads never return the same
        /// object.
        /// </summary>
        public ErrorHandlersChain ActiveHandlers
        {
            get 
            {
                return ErrorHandlersChain.DefaultHandlers(new DummyUserMessage());
            }
        }

        public ErrorHandlersChain SilentHandlers
        {
            get
            {
                return ErrorHandlersChain.DefaultHandlers(new DummyUserMessage());
            }
        }

        public IServerKey CurrentServer
        {
            get { return ServerKeys.Default; }
        }

        public bool IsLoggedOut
        {
            get { return false; }
        }

        public event Action<BrowserState> StateChanged;

        #endregion

        #region IShortcutListener members =======================================
        
        public void AcceptShortcut(System.Windows.Forms.KeyEventArgs args)
        {
        }

        #endregion

        public void SwitchToRealServer(ICPRegistry cpRegistry)
        {
        }

        public void SwitchToDefaultServer(ICPRegistry cpRegistry)
        {
        }

        /// <summary>
        /// This is the only place here that raises StateChanged. It has no null check, so it needs
        /// at least one subscriber attached.
        /// </summary>
        public void ToDisableEventNotUseWarnings()
        {
            StateChanged(BrowserState.LOGGED_OUT);
        }


        public BrowserActionsPolicy ActionsPolicy
        {
            // A new policy object is created on each read.
            get { return new BrowserActionsPolicy(); }
        }
    }
}
