/*
 * Runs an asynchronous directory operation that creates the structure for a folder transfer item,
 * reporting through the inherited events.
 */
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Common.DirectoryServices
{
	public interface IDirectoryStructureCreator : IAsyncDirectoryOperation
	{
		void Run(IFolderTransferItem folder);
	}
}
