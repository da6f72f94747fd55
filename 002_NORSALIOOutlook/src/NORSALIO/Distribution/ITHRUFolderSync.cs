/*
 * Synchronises a folder with the distribution queue it is given.
 */
using NORSALIO.Distribution.Queue;

namespace NORSALIO.Distribution
{
	public interface ITHRUFolderSync
	{
		void SyncWithQueue(IDistributionQueue queue);
	}
}
