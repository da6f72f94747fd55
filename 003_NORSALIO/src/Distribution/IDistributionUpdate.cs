using NORSALIO.WS;

namespace NORSALIO.Distribution
{
	/// <summary>
	/// Represents a common distribution interface.
	/// </summary>
	public interface IDistributionUpdate: IDistribution
	{
		/// <summary>
		/// Refreshes this distribution with data returned by the server.
		/// </summary>
		void UpdateFromServer(NORSALIODistributionData data);
	}
}
