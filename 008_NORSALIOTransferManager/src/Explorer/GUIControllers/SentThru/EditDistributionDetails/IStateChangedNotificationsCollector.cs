/*
 * Declares a notifier that subscribes to other state-change notifiers and is itself one, so a
 * listener can attach to a single StateChanged event for many handlers.
 */
using System;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails
{
    public interface
        IStateChangedNotificationsCollector : IActionHandlerStateChangedNotifier, IDisposable
    {
        void Subscribe(IActionHandlerStateChangedNotifier notifier);
        void UnSubscribe(IActionHandlerStateChangedNotifier notifier);
    }
}
