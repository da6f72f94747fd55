/*
 * Lists four commands a handler may carry out and declares a handler that performs them. The
 * handler answers whether it supports each command and raises StateChanged with itself as the
 * argument.
 */
using System;
using NORSALIO.Common.GUI;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails
{
    public enum ActionType { COPY, REMOVE, SELECT_ALL, ATTACHMENT_DETAILS }
    public interface IActionHandler : IActionHandlerStateChangedNotifier, IDisposable
    {
        void Perform(ActionType action);
        bool Supports(ActionType action);
    }

    public interface IActionHandlerStateChangedNotifier : IDisposable
    {
        event Action<IActionHandler> StateChanged;
    }
}
