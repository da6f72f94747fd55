/*
 * Folder transfer item that is also a transfer queue and enumerable, with a folder type, settable
 * folder data and its own CountSize, which hides an inherited one through new.
 */
using System.Collections;
using NORSALIO.TransferManager.Transfers.Common.Queue;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Transfers.Common.Items
{
	public interface IFolderTransferItem : ITransferItem, ITransferQueue, IEnumerable
	{
		int FolderType { get; }

		new void CountSize();

		NORSALIOFolderData FolderData { get; set; }
	}
}
