/*
 * Restores saved transfer items for the given queue and returns them as an array.
 */
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Common.Queue;
namespace NORSALIO.TransferManager.Transfers.Persistence {
	public interface ITransferQueueLoader {
		ITransferItem[] LoadTransferQueue(ITransferQueue queue);
	}
}
