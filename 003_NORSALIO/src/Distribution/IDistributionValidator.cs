using NORSALIO.Common.GUI;
using NORSALIO.WS;
using NORSALIO.WS.Features;

namespace NORSALIO.Distribution
{
	/// <summary>
	/// Validates distributions before creation or upload to server.
	/// </summary>
	public interface IDistributionValidator
	{
		/// <summary>
		/// Checks a new distribution against the features the target server offers.
		/// </summary>
		void Validate(CreateDistributionInfo createDistributionInfo, IServerKey serverKey, ServerFeatures serverFeatures);
		void Validate(LocalModificationsInfo localModificationsInfo);
	}
}
