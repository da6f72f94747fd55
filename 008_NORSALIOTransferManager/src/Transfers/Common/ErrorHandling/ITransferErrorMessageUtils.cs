/*
 * Shows an error message text for a given transfer item.
 */
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Common.ErrorHandling
{
	public interface ITransferErrorMessageUtils
	{
		void ShowErrorMessage(string message, ITransferItem item);
	}
}
