using System.Runtime.InteropServices;

namespace NORSALIO.ComFacade {

	/// <summary>
	/// Deals with distribution queues for clients.
	/// </summary>
	[Guid("1D24FC17-608C-49df-8D21-EBC8124E0570")]
	public interface IDistributionQueueSync {
		/// <summary>
		/// True only when the distribution has completed.
		/// </summary>
		bool IsDistributionPosted(string distID);
		void RemovePostedDistribution(string distID);
		void Free();
	}
}
