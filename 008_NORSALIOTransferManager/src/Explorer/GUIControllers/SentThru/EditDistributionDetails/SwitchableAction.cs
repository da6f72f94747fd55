/*
 * Gives a single UI action for one ActionType that forwards to whichever handler the notifier last
 * reported. Each StateChanged event replaces the current handler and sets Enabled to whether that
 * handler supports the type. Executing then calls Perform on that handler. Disposing detaches from
 * the notifier.
 */
using NORSALIO.Common.GUI;
using NORSALIO.Common.Utils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails
{
    public class SwitchableAction : BaseAction
    {

        private IActionHandlerStateChangedNotifier notifier;
        private IActionHandler currentHandler = null;
        private ActionType type;

        public SwitchableAction(ActionType type, IActionHandlerStateChangedNotifier notifier)
        {
            NORSALIOAssert.NotNull(notifier, "notifier");
            this.notifier = notifier;
            this.type = type;
            this.notifier.StateChanged += notifier_StateChanged;
        }

        protected void notifier_StateChanged(IActionHandler handler)
        {
            currentHandler = handler;
            Enabled = handler.Supports(type);
        }


        protected override void ExecuteAction()
        {
            // Nothing runs before the first StateChanged event, or when the current handler does
            // not support this type.
            if (currentHandler == null || !currentHandler.Supports(type))
            {
                return;
            }
            currentHandler.Perform(type);
        }

        /// <summary>
        /// Removing the subscription stops the notifier from calling into this action, and holding
        /// a reference to it, after disposal.
        /// </summary>
        protected override void    DoDispose()
        {
            notifier.StateChanged -= notifier_StateChanged;
        }
    }
}
