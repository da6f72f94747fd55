using NORSALIO.Distribution;
using NORSALIO.Framework;

namespace NORSALIO.ComFacade {
	/// <summary>
	/// Builds distribution notification handlers for ComFacade
	/// </summary>
	public class CFDistributionSendHandlerFactory : DistributionSendHandlerFactory<DistributionNotifier, DistributionNotifier> {
		/// <summary>
		/// Uses DistributionNotifier for both handler roles of the base factory.
		/// </summary>
		public CFDistributionSendHandlerFactory(IServiceLocator locator) : base(locator) {
		}
	}
}
