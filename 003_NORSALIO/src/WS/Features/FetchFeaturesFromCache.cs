/*
 * Serves features from storage when there is an entry for the key as given, and otherwise falls
 * back to the base class's server fetch. On a hit the storage is read twice.
 */
using NORSALIO.WS;
using NORSALIO.WS.SSL;

namespace NORSALIO.WS.Features
{
    public class FetchFeaturesFromCache : FetchFeaturesFromServer
    {
        private IFeaturesStorage storage;

        public FetchFeaturesFromCache(IFeaturesStorage storage, IFTHWebServiceFactory factory) : base(factory)
        {
            this.storage = storage;
        }

        public override ServerFeatures FetchServerData(IServerKey server)
        {
            if (storage.GetFeaturesForServer(server) == null)
                return base.FetchServerData(server);
            return storage.GetFeaturesForServer(server);
        }
    }
}
