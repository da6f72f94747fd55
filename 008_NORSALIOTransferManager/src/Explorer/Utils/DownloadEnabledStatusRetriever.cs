/*
 * A visitor deciding whether an entry can be downloaded: any file can, but a folder can only when
 * it is a downloadable THRUFolder.
 */
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.TransferManager.Transfers.Common;

namespace NORSALIO.TransferManager.Explorer.Utils
{
	public class DownloadEnabledStatusRetriever : IModelEntryVisitor
	{
		bool downloadPossible = false;

		/// <summary>
		/// HasFiles is never reset, so it reports whether any file was visited over all calls on
		/// this instance.
		/// </summary>
		public bool DownloadPossible(IModelEntry entry)
		{
			downloadPossible = false;

			entry.Accept(this);

			return downloadPossible;
		}

		public void Visit(IFile file)
		{
			downloadPossible = true;
			HasFiles = true;
		}

		public void Visit(IFolder folder)
		{
			var thruFolder = folder as THRUFolder;
			downloadPossible = thruFolder != null && TransferUtils.IsDownloadable(thruFolder);
		}

		public bool HasFiles = false;
	}
}
