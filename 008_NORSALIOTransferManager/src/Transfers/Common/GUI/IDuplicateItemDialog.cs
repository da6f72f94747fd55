/*
 * Dialog that lists duplicate transfer items and returns the user's choice, keep or restart.
 */
using System.Collections.Generic;
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Common.GUI
{
	public enum DuplicateItemsAction { KEEP, RESTART }

	public interface IDuplicateItemDialog
	{
		DuplicateItemsAction ShowDialog(List<ITransferItem> duplicateItems);
	}
}
