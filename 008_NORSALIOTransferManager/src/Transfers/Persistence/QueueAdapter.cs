/*
 * Lets code that fills a TransferItemBag add items straight into a transfer queue instead of a
 * list.
 */
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Common.Queue;

namespace NORSALIO.TransferManager.Transfers.Persistence
{
	internal class QueueAdapter : TransferItemBag
	{

		private ITransferQueue queue;

		public QueueAdapter(ITransferQueue queue)
		{
			this.queue = queue;
		}

		#region TransferItemBag Members

		public void Add(ITransferItem item)
		{
			queue.Add(item);
		}

        #endregion

	}
}
