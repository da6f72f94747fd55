/*
 * A visitor that marks upload possible only for an uploadable THRUFolder and records it as Target;
 * visiting a file clears the flag.
 */
namespace NORSALIO.TransferManager.Explorer.Utils
{
	using NORSALIO.Browser.Model;
	using NORSALIO.Browser.Model.THRU;
	using NORSALIO.Browser.Model.Utils;
	using NORSALIO.TransferManager.Transfers.Common;

	public class UploadEnabledStatusRetriever : IModelEntryVisitor
	{
		bool uploadPossible = false;
		IFolder target = null;

		public bool UploadPossible
		{
			get { return uploadPossible; }
		}

		public IFolder Target
		{
			get { return target; }
		}

		public void Visit(IFolder folder)
		{
			// Nothing resets the flag or target before a folder visit, so values from an earlier
			// visit persist unless THRUFolder is called.
			folder.Accept(new FolderVisitor(THRUFolder));
		}

		private void THRUFolder(THRUFolder folder)
		{
			uploadPossible = TransferUtils.IsUploadable(folder);
			target = folder;
		}

		public void Visit(IFile file)
		{
			uploadPossible = false;
		}
	}
}
