/*
 * Details controllers per folder item: get one for a folder and paths, close the one for a folder,
 * or clear them all.
 */
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers
{
	public interface ITransferDetailsRegistry
	{
		ITransferDetailsController GetDetailsFor(IFolderTransferItem folder, ITransferPaths paths);

		void CloseDetailsFor(IFolderTransferItem folder);

		void Clear();
	}
}
