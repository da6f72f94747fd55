/*
 * Controller for a server session: it logs in with optional completion callbacks and logs out. It
 * reports state changes, exposes the error handler chains and the actions policy, and switches the
 * server through an ICPRegistry. As an IShortcutListener it also takes keyboard shortcuts.
 */
using System;
using NORSALIO.Browser.ErrorHandler;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Operations;
using NORSALIO.Common;
using NORSALIO.WS;



namespace NORSALIO.Browser.Controller
{
    public interface IBrowserController
        : IShortcutListener
    {
        void Login(IServerKey server, params Action<NavigateArgs>[] operationCompleted);
        void Logout();
        bool IsLoggedOut { get; }
        ErrorHandlersChain ActiveHandlers { get; }
        ErrorHandlersChain SilentHandlers { get; }
        IServerKey CurrentServer { get; }

        event Action<BrowserState> StateChanged;

        BrowserActionsPolicy ActionsPolicy { get; }

        void SwitchToRealServer(ICPRegistry cpRegistry);
        void SwitchToDefaultServer(ICPRegistry cpRegistry);
    }
}
