/*
 * The two transfer directions, upload and download.
 */
namespace NORSALIO.TransferManager.Transfers.Common.GUI
{
	public enum TransferType { UPLOAD, DOWNLOAD }
}
