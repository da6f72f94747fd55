/*
 * Undoable command that sets an expiration date on an IExpirationDateController. ExecuteWithUndo
 * applies the new date, then returns another SetExpirationDateCommand carrying the date the
 * controller reports as previous, which restores it when executed.
 */
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.Utils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails.Commands
{
    public class SetExpirationDateCommand : BaseAction, IUndoableAction
    {
        private UniversalDateTime expirationDate;
        private IExpirationDateController controller;

        public SetExpirationDateCommand(UniversalDateTime expirationDate, IExpirationDateController controller)
        {
            this.expirationDate = expirationDate;
            this.controller = controller;
        }

        protected override void ExecuteAction()
        {
            controller.SetExpirationDate(expirationDate);
        }

        public IAction ExecuteWithUndo()
        {
            ExecuteAction();
            // The previous date is read after SetExpirationDate has run, so the controller must
            // still hold the date it replaced.
            return new SetExpirationDateCommand(controller.GetPreviousExpirationDate(), controller);
        }
    }
}
