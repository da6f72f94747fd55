using System;

namespace NORSALIO.TransferManager.Transfers.Common.Items
{
	/// <summary>
	/// Visitor made of two actions, one for a file item and one for a folder item.
	/// </summary>
	public class TransferItemVisitor : ITransferItemVisitor
	{
		private readonly Action<IFileTransferItem> fileAction;
		private readonly Action<IFolderTransferItem> folderAction;

		public TransferItemVisitor(Action<IFileTransferItem> fileAction, Action<IFolderTransferItem> folderAction)
		{
			this.fileAction = fileAction;
			this.folderAction = folderAction;
		}

		public void VisitFileTransferItem(IFileTransferItem item)
		{
			fileAction(item);
		}

		public void VisitFolderTransferItem(IFolderTransferItem item)
		{
			folderAction(item);
		}
	}
}
