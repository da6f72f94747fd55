using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Common.Queue
{
	public static class TransferQueueUtils
	{
		/// <summary>
		/// True when the queue holds an item that is active, preparing or waiting to start.
		/// </summary>
		public static bool HasActiveItems(IMainTransferQueue queue)
		{
			return queue.GetItemsWithStatus(new TransferStatus[] { TransferStatus.ACTIVE, TransferStatus.PREPARING, TransferStatus.PENDING }).Count > 0;
		}
	}
}
