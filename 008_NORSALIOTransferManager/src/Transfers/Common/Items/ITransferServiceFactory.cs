/*
 * Gives an item its service; upload services also expose uploaded file IDs.
 */
namespace NORSALIO.TransferManager.Transfers.Common.Items {
	public interface ITransferServiceFactory {
		IUploadService GetUploadService(ITransferItem item);
		
		ITransferService GetDownloadService(ITransferItem item);
	}
}
