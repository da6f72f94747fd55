/*
 * Undoable command that inserts recipients into one recipient list-view controller and undoes this
 * with a RemoveRecipientsCommand on the same controller. Recipients travel in Pairs with an int,
 * and the list-only constructor gives each recipient -1. The same pattern as the attachment
 * command is kept here for recipient data.
 */
using System.Collections.Generic;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.GUI;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails.Commands
{
    public class AddRecipientsCommand : AbstractUndoableAction<NORSALIORecipientData> 
    {
        private List<Pair<int, NORSALIORecipientData>> recipients;
        private IListViewGenericsController<NORSALIORecipientData> controller;

        public AddRecipientsCommand(List<Pair<int, NORSALIORecipientData>> recipients, IListViewGenericsController<NORSALIORecipientData> controller)
        {
            this.recipients = recipients;
            this.controller = controller;
        }

        public AddRecipientsCommand(List<NORSALIORecipientData> recipients, IListViewGenericsController<NORSALIORecipientData> controller)
        {
            this.recipients = recipients.ConvertAll(delegate(NORSALIORecipientData input)
                                                     {
                                                             // Each recipient supplied without an int gets -1,
                                                             // and Insert decides what that value means.
                                                             return new Pair<int, NORSALIORecipientData>(-1, input);   
                                                     });
            this.controller = controller;
        }

        protected override IAction UndoCommand(List<NORSALIORecipientData> list)
        {
            // The inverse is built from what Insert returned, so it removes only the recipients
            // the controller reported back.
            return new RemoveRecipientsCommand(list, controller);
        }

        protected override List<NORSALIORecipientData> DoWithResultList()
        {
            // An empty or null result leaves no undo entry, because the base class then returns
            // null.
            return (controller.Insert(recipients));
        }
    }
}
