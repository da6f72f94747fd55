/*
 * Holds the nine actions of the edit-distribution form as one object that the controller hands to
 * the form. Each action is exposed read-only, and Undo starts out disabled.
 */
using NORSALIO.Common.GUI;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails
{
	public class EditDistributionDetailsActions
	{
		private IAction saveThruAndClose;
		private IAction close;
		private IAction undo;
		private IAction copy;
		private IAction selectAll;
		private IAction remove;
		private IAction thruHelp;
		private IAction about;
		private IAction attachmentDetails;

		public EditDistributionDetailsActions(IAction saveThruAndClose, IAction close, IAction undo, IAction copy, IAction selectAll, IAction remove, IAction thruHelp, IAction about, IAction attachmentDetails)
		{
			this.saveThruAndClose = saveThruAndClose;
			this.close = close;
			this.undo = undo;
			// Undo is off from construction because nothing has been recorded yet. The controller
			// turns it on after pushing an inverse and off again once the command stack is empty.
			this.undo.Enabled = false;
			this.copy = copy;
			this.selectAll = selectAll;
			this.remove = remove;
			this.thruHelp = thruHelp;
			this.about = about;
			this.attachmentDetails = attachmentDetails;
		}

        public IAction AttachmentDetails
        {
            get { return attachmentDetails; }
        }

		public IAction SaveThruAndClose
		{
			get { return saveThruAndClose; }
		}

		public IAction Close
		{
			get { return close; }
		}

		public IAction Undo
		{
			get { return undo; }
		}

		public IAction Copy
		{
			get { return copy; }
		}

		public IAction SelectAll
		{
			get { return this.selectAll; }
		}

		public IAction Remove
		{
			get { return this.remove; }
		}

		public IAction ThruHelp
		{
			get { return thruHelp; }
		}

		public IAction About
		{
			get { return about; }
		}
	}
}
