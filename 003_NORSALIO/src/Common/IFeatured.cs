/*
 * Tracks server features: whether each one is provided and whether it is enabled, with calls to
 * turn each on or off.
 */
using NORSALIO.WS.Features;

namespace NORSALIO.Common
{
    public interface IFeatured
    {
        bool IsProvided(ServerFeature feature);
        bool IsEnabled(ServerFeature feature);
        void EnableFeature(ServerFeature feature);
        void DisableFeature(ServerFeature feature);
    }
}
