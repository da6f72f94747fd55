using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Upload
{
	/// <summary>
	/// Counts files in a folder and all its subfolders.
	/// </summary>
	public class FileItemsCounter : ITransferItemVisitor
	{
		/// <summary>
		/// Count is never reset, so reusing one counter adds up across traversals.
		/// </summary>
		public int Count = 0;

		#region ITransferItemVisitor Members

		public void VisitFileTransferItem(IFileTransferItem item)
		{
			Count++;
		}

		public void VisitFolderTransferItem(IFolderTransferItem item)
		{
			// Folders add nothing themselves; recursion reaches files at any depth.
			item.Traverse(this);
		}

		#endregion
	}
}
