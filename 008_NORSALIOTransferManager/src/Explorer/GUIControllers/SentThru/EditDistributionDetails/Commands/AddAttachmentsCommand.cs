/*
 * Undoable command that inserts attachments through a list-view controller. Its inverse removes
 * the attachments that Insert reported. Each attachment travels in a Pair with an int, and the
 * list-only constructor pairs every attachment with -1.
 */
using System.Collections.Generic;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.GUI;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails.Commands
{
    public class AddAttachmentsCommand : AbstractUndoableAction<IAttachment> 
    {
        private List<Pair<int, IAttachment>> attachments;
        private IListViewGenericsController<IAttachment> controller;

        public AddAttachmentsCommand(List<Pair<int, IAttachment>> attachments, IListViewGenericsController<IAttachment> controller)
        {
            this.attachments = attachments;
            this.controller = controller;
        }

        public AddAttachmentsCommand(List<IAttachment> attachments, IListViewGenericsController<IAttachment> controller)
        {
            this.attachments = attachments.ConvertAll(delegate(IAttachment input)
                                                      {
                                                             // Every attachment given without an int is paired
                                                             // with -1; how Insert treats that value is left to
                                                             // the controller.
                                                             return new Pair<int, IAttachment>(-1, input);
                                                      });
            this.controller = controller;
        }

        protected override IAction UndoCommand(List<IAttachment> list)
        {
            // Undo removes the list Insert returned, not the list that was requested, so the
            // controller's return value decides what gets removed.
            return new RemoveAttachmentsCommand(list, controller);
        }

        protected override List<IAttachment> DoWithResultList()
        {
            // A null or empty result makes ExecuteWithUndo return null, so the add leaves no undo
            // step.
            return controller.Insert(attachments);
        }
    }
}
