/*
 * Starts the upload for one distribution being created.
 */
using NORSALIO.Distribution;

namespace NORSALIO.TransferManager.Distribution.Processing
{
	public interface IDistributionUploadManager
	{
		void StartUpload(DistributionCreate distr);
	}
}
