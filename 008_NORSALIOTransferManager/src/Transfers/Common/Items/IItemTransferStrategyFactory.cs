/*
 * Returns the transfer strategy for each of the four combinations of file or folder with upload or
 * download.
 */
namespace NORSALIO.TransferManager.Transfers.Common.Items
{
	public interface IItemTransferStrategyFactory
	{
		IItemTransferStrategy GetFileUploadStrategy();

		IItemTransferStrategy GetFolderUploadStrategy();

		IItemTransferStrategy GetFileDownloadStrategy();

		IItemTransferStrategy GetFolderDownloadStrategy();
	}
}
