using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Common.Queue
{
	/// <summary>
	/// Starts pending items in queue order, at most cardinality of them.
	/// </summary>
	public class TransferStarter : ITransferItemVisitor
	{
		private int remaining;

		public TransferStarter(int cardinality)
		{
			remaining = cardinality;
		}

		public void VisitFileTransferItem(IFileTransferItem item)
		{
			StartIfPending(item);
		}

		public void VisitFolderTransferItem(IFolderTransferItem item)
		{
			StartIfPending(item);
		}

		private void StartIfPending(ITransferItem item)
		{
			// Only started items use up a slot; non-pending ones are skipped for free. A
			// cardinality of 0 or less starts nothing.
			if (remaining > 0 && item.Status == TransferStatus.PENDING)
			{
				remaining--;
				item.Start();
			}
		}
	}
}
