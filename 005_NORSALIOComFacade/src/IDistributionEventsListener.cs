/*
 * Callback interface COM clients implement to hear when a distribution completes, fails, is
 * deleted, or should be created from an attachments processor.
 */
using System.Runtime.InteropServices;

namespace NORSALIO.ComFacade {
	[Guid("37EC8712-F598-444c-8E59-34B9565A7352")]
	public interface IDistributionEventsListener {
		void Complete(string distributionID);
		void Failed(string distributionID, string attachmentsProcessorId, string associatedFolderId);
		void Deleted(string distributionID);
		void CreateDistribution(string attachmentsProcessorId);
	}
}
