/*
 * Returns features already held in storage for the server, and asks the server through the base
 * strategy only when storage has none.
 */
namespace NORSALIO.WS.Features
{
    public class FetchFeaturesFromCache : FetchFeaturesFromServer
    {
        private IFeaturesStorage storage;

        public FetchFeaturesFromCache(IFeaturesStorage storage, IFTHWebServiceFactory factory) : base(factory)
        {
            this.storage = storage;
        }

        #region IFeaturesFetchStrategy Members

        public override ServerFeatures FetchServerData(IServerKey server)
        {
            // Storage is read twice when it has an entry.
            return storage.GetFeaturesForServer(server) == null
                ? base.FetchServerData(server)
                : storage.GetFeaturesForServer(server);

        }

        #endregion
    }
}
