using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Common
{
	public static class TransferItemsUtils
	{
		/// <summary>
		/// The topmost item of the item's parent chain; an item without a parent is its own root.
		/// </summary>
		public static ITransferItem GetRoot(ITransferItem item)
		{
			ITransferItem root = item;
			while (root.Parent != null) root = root.Parent;
			return root;
		}

		/// <summary>
		/// Stops the folder that holds the item from starting its next items.
		/// </summary>
		public static void DisableSubsequenItemStart(ITransferItem item)
		{
			if (item.Parent != null) item.Parent.DisableSubsequentItemsStart();
		}

		public static void EnableSubsequenItemStart(ITransferItem item)
		{
			if (item.Parent != null) item.Parent.EnableSubsequentItemsStart();
		}
	}
}
