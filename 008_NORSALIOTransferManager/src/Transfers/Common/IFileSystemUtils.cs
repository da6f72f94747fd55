/*
 * Checks that files can be created at a path and returns the space available there.
 */
namespace NORSALIO.TransferManager.Transfers.Common
{
	public interface IFileSystemUtils
	{
		void CheckCanCreateFiles(string path);

		long GetAvailableSpace(string path);
	}
}
