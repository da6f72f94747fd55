/*
 * A visitor that decides whether an upload may go to an entry, or to the folder implied by a
 * selection. Only a THRUFolder can qualify, and the last one visited is kept as Target.
 */
using System.Windows.Forms;

using NORSALIO.Browser;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.Utils;

using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.TransferManager.Transfers.Common;


namespace NORSALIO.TransferManager.Explorer.Utils
{
	public class CanUpload : IModelEntryVisitor
	{
		THRUFolder target = null;
		bool canUpload = false;

		public bool To(IModelEntry entry)
		{
			// Only the flag is reset per call; target can still hold a folder from an earlier
			// call.
			canUpload = false;

			if (entry != null) entry.Accept(this);

			return canUpload;
		}

		public bool To(Selection selection)
		{
			// With zero or several items, the selection's parent is checked. A single file also
			// checks the parent, while a single folder checks that folder itself.
			if (selection.SelectedItems.Count != 1)
			{
				return To(selection.Parent);
			}
			else
			{
				selection.SelectedItems[0].Accept(
					Do.WithFile(file => { To(selection.Parent); }));

				selection.SelectedItems[0].Accept(
					Do.WithFolder((NORSALIO.Browser.Model.IFolder folder) => { To(folder); }));

				return canUpload;
			}
		}

		public THRUFolder Target
		{
			get { return target; }
		}

		public bool UploadPossible
		{
			get { return canUpload; }
		}

		/// <summary>
		/// Folders that are not THRUFolders leave canUpload false.
		/// </summary>
		public void Visit(IFolder folder)
		{
			folder.Accept(Do.WithTHRUFolder(THRUFolder));
		}

		private void THRUFolder(THRUFolder folder)
		{
			canUpload = TransferUtils.IsUploadable(folder);
			target = folder;
		}

		public void Visit(IFile file)
		{
		}
	}
}
