namespace NORSALIO.TransferManager.Transfers.Common.Items
{
	/// <summary>
	/// Aborts the items it visits that are not finished yet: by the user, or on an error with the
	/// given description. A folder aborts its own children through its strategy.
	/// </summary>
	public class TransferAborter : ITransferItemVisitor
	{
		private readonly string description;

		public TransferAborter()
		{
		}

		public TransferAborter(string description)
		{
			this.description = description;
		}

		public void VisitFileTransferItem(IFileTransferItem item)
		{
			Abort(item);
		}

		public void VisitFolderTransferItem(IFolderTransferItem item)
		{
			Abort(item);
		}

		private void Abort(ITransferItem item)
		{
			switch (item.Status)
			{
				case TransferStatus.COMPLETED:
				case TransferStatus.COMPLETED_WITH_ERRORS:
				case TransferStatus.ABORTED_BY_USER:
				case TransferStatus.ABORTED_ON_ERROR:
					return;
			}
			if (description == null)
				item.Abort();
			else
				item.AbortOnError(description);
		}
	}
}
