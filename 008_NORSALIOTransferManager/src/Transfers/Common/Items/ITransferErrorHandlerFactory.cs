/*
 * Supplies separate error handlers for the upload and download directions.
 */
namespace NORSALIO.TransferManager.Transfers.Common.Items {
	public interface ITransferErrorHandlerFactory {
		ITransferErrorHandler CreateUploadErrorHandler();
		ITransferErrorHandler CreateDownloadErrorHandler();
	}
}
