using System.Collections.Generic;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.GUI;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails.Commands
{
	/// <summary>
    /// Undoable command to remove attachments from the attachment list view.
	/// </summary>
    public class RemoveAttachmentsCommand : AbstractUndoableAction<Pair<int, IAttachment>>
	{
        private List<IAttachment> attachments;
        private IListViewGenericsController<IAttachment> controller;
        
        /// <summary>
        /// Initializes the object with the specified attachments and attachment list view controller.
        /// </summary>
        /// <param name="attachments">List of attachments.</param>
        /// <param name="controller">Attachment list view controller.</param>
        public RemoveAttachmentsCommand(List<IAttachment> attachments, IListViewGenericsController<IAttachment> controller)
        {
            this.attachments = attachments;
            this.controller = controller;
        }
        
		/// <summary>
        /// Returns undoable version of the command which undoes this command.
		/// </summary>
        protected override IAction UndoCommand(List<Pair<int, IAttachment>> list)
		{
			// The removed pairs carry each attachment's original index, so undoing puts
			// attachments back where they were.
			return new AddAttachmentsCommand(list, controller);
		}

		/// <summary>
        /// Removes attachments and returns results of the operation as a list of removed pairs.
		/// </summary>
		protected override List<Pair<int, IAttachment>> DoWithResultList()
		{
            return controller.Remove(attachments);
		}
	}
}
