/*
 * Extends the basic transfer queue with whole-queue operations: lookup by criteria or status, bulk
 * adding, aborting all items or one item together with its removal, and events for additions and
 * removals.
 */
using System.Collections;
using System.Collections.Generic;
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Common.Queue {
	public delegate void TransferItemAddedDelegate(ITransferItem item);
	public delegate void TransferItemRemovedDelegate(int index, ITransferItem item);
	
	public interface IMainTransferQueue : ITransferQueue, IEnumerable {
		void AbortAndRemove(ITransferItem item);
		
		List<ITransferItem> FindItems(TransferItemSearchCriteria criteria);
		
		IList<ITransferItem> GetItemsWithStatus(IList<TransferStatus> statuses);

		/// <summary>
		/// The params overload lets callers list statuses inline, e.g.
		/// GetItemsWithStatus(TransferStatus.ACTIVE, TransferStatus.PENDING).
		/// </summary>
		IList<ITransferItem> GetItemsWithStatus(params TransferStatus[] statuses);
		
		void AbortAll();

		void AddItemsRange(IList<ITransferItem> items);

		event TransferItemAddedDelegate ItemAdded;
		event TransferItemRemovedDelegate ItemRemoved;
	}
}
