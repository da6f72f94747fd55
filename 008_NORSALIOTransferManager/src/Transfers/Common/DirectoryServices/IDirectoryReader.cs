/*
 * Runs an asynchronous directory operation on a folder transfer item, reporting through the
 * inherited error, completion and progress events.
 */
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Common.DirectoryServices
{
	public interface IDirectoryReader : IAsyncDirectoryOperation
	{
		void Run(IFolderTransferItem folder);
	}
}
