/*
 * Persists the contents of a transfer queue so a loader can restore them.
 */
using NORSALIO.TransferManager.Transfers.Common.Queue;
namespace NORSALIO.TransferManager.Transfers.Persistence {
	public interface ITransferQueueSaver {
		void SaveTransferQueue(ITransferQueue queue);
	}
}
