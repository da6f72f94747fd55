/*
 * Receives items passed through ITransferItem.Accept, with one method per item kind, file or
 * folder.
 */
namespace NORSALIO.TransferManager.Transfers.Common.Items {
	public interface ITransferItemVisitor {
		void VisitFileTransferItem(IFileTransferItem item);
		
		void VisitFolderTransferItem(IFolderTransferItem item);
	}
}
