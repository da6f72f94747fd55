/*
 * File transfer item carrying settable version info and file data.
 */
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Transfers.Common.Items
{
	public interface IFileTransferItem : ITransferItem
	{
		FileVersionInfo VersionInfo { get; set; }

		NORSALIOFileData FileData { get; set; }
	}
}
