/*
 * Source and destination paths, and a short path for a given transfer item.
 */
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers
{
	public interface ITransferPaths
	{
		string SourcePath { get; }
		string DestinationPath { get; }
		string GetShortPath(ITransferItem transferItem);
	}
}
