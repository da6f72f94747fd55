/*
 * Removes a list of recipients through a list-view controller as an undoable action. The
 * controller's Remove returns int–recipient pairs for what it removed, and the undo path passes
 * that list to AddRecipientsCommand, so undoing adds back exactly what was removed.
 */
using System.Collections.Generic;
using NORSALIO.WS;
using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails.Commands
{
    public class RemoveRecipientsCommand : AbstractUndoableAction<Pair<int, NORSALIORecipientData>>
    {
        private List<NORSALIORecipientData> recipients;
        private IListViewGenericsController<NORSALIORecipientData> controller;

        public RemoveRecipientsCommand(List<NORSALIORecipientData> recipients, IListViewGenericsController<NORSALIORecipientData> controller) { 
            this.recipients = recipients;
            this.controller = controller;
        }

        protected override List<Pair<int, NORSALIORecipientData>> DoWithResultList() {
            return controller.Remove(recipients);
        }

        /// <summary>
        /// The list is the one DoWithResultList returned, so undo depends on Remove reporting every
        /// recipient it took out.
        /// </summary>
        protected override Common.GUI.IAction UndoCommand(List<Pair<int, NORSALIORecipientData>> list) {
            return new AddRecipientsCommand(list, controller);
        }
    }
}
