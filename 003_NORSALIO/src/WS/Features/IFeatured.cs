/*
 * Asks whether a server feature is provided or enabled, and turns each feature's enablement on or
 * off.
 */
namespace NORSALIO.WS.Features
{
	public interface IFeatured
	{
		bool IsProvided(ServerFeature feature);
		bool IsEnabled(ServerFeature feature);
		void EnableFeature(ServerFeature feature);
		void DisableFeature(ServerFeature feature);
	}
}
