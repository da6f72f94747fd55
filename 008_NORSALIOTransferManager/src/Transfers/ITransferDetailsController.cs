/*
 * Details view for a folder transfer item that can be shown.
 */
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers
{
	public interface ITransferDetailsController
	{
		IFolderTransferItem Folder { get; }

		void ShowForm();
	}
}
