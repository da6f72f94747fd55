/*
 * Minimal sink that accepts transfer items one at a time.
 */
using NORSALIO.TransferManager.Transfers.Common.Items;
namespace NORSALIO.TransferManager.Transfers.Persistence {
	public interface TransferItemBag {
		void Add(ITransferItem item);
	}
}
