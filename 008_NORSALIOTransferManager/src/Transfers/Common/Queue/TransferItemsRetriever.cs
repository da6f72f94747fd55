using System.Collections.Generic;
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Common.Queue
{
	/// <summary>
	/// Collects the visited items that have one of the given statuses.
	/// </summary>
	public class TransferItemsRetriever : ITransferItemVisitor
	{
		private readonly IList<TransferStatus> statuses;
		private readonly List<ITransferItem> items = new List<ITransferItem>();

		public TransferItemsRetriever(IList<TransferStatus> statuses)
		{
			this.statuses = statuses;
		}

		public List<ITransferItem> Items
		{
			get { return items; }
		}

		public void VisitFileTransferItem(IFileTransferItem item)
		{
			Collect(item);
		}

		public void VisitFolderTransferItem(IFolderTransferItem item)
		{
			Collect(item);
		}

		private void Collect(ITransferItem item)
		{
			// Files and folders are treated alike; items are kept in visit order, and one visited
			// twice is added twice.
			if (statuses.Contains(item.Status)) items.Add(item);
		}
	}
}
