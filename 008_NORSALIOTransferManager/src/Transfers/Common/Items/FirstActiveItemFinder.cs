namespace NORSALIO.TransferManager.Transfers.Common.Items
{
	/// <summary>
	/// Finds the deepest active folder of a folder item's tree, following the first active
	/// subfolder at each level.
	/// </summary>
	public class FirstActiveItemFinder
	{
		public IFolderTransferItem FindActiveFolder(IFolderTransferItem root)
		{
			foreach (ITransferItem item in root)
			{
				IFolderTransferItem folder = item as IFolderTransferItem;
				if (folder != null && folder.Status == TransferStatus.ACTIVE)
					return FindActiveFolder(folder);
			}
			return root;
		}
	}
}
