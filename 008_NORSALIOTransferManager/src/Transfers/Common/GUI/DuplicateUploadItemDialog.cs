using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.TransferManager.Transfers.Common.ErrorHandling;
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Common.GUI
{
	/// <summary>
	/// Asks whether items that are already being transferred start again or keep running.
	/// </summary>
	public class DuplicateUploadItemDialog : IDuplicateItemDialog
	{
		private const int FILE_FOLDER_LIST_LIMIT = 10;

		public TransferType TransferType { get; set; }

		public DuplicateItemsAction ShowDialog(List<ITransferItem> duplicateItems)
		{
			StringBuilder message = new StringBuilder();
			// Any type other than UPLOAD reads as "downloaded".
			message.AppendFormat("The following items are already being {0}:\r\n",
				TransferType == TransferType.UPLOAD ? "uploaded" : "downloaded");
			// No folders are passed, so all duplicates are listed as files: at most 10, then
			// "...and N more".
			FilesFoldersListUtils.AppendTransferItemFilesFoldersList(message, new ITransferItem[0], duplicateItems, FILE_FOLDER_LIST_LIMIT);
			message.Append("\r\n\r\nDo you want to restart their transfer?");
			// Any answer but Yes, closing the box included, keeps the running transfers.
			return Show.Confirm(message.ToString()) == DialogResult.Yes
				? DuplicateItemsAction.RESTART
				: DuplicateItemsAction.KEEP;
		}
	}
}
