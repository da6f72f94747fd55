/*
 * Creates WebClientTransfer objects.
 */
namespace NORSALIO.TransferManager.Transfers.Common
{
	public interface IWebClientTransferFactory
	{
		WebClientTransfer CreateTransfer();
	}

}
