/*
 * Fetches server features through a strategy made per call and stores every non-null result back
 * into the features storage, including results served from the cache.
 */
namespace NORSALIO.WS.Features
{
    public class FeaturesProvider : IFeaturesProvider
    {
        private IFeaturesFetchStrategyFactory factory;
        private IFeaturesStorage storage;

        public FeaturesProvider(IFeaturesFetchStrategyFactory factory, IFeaturesStorage storage)
        {
            this.factory = factory;
            this.storage = storage;
        }

        public ServerFeatures GetFeatures(IServerKey server, bool checkCache)
        {
            // In interactive mode the non-silent web service is used and errors propagate.
            return FetchFeatures(checkCache, server, false, true);
        }
        
        private ServerFeatures FetchFeatures(bool checkCache, IServerKey server, bool eatExceptions, bool showLoginDialog)
        {
            IFeaturesFetchStrategy fetchStrategy = factory.CreateStrategy(checkCache);
            fetchStrategy.EatExceptions = eatExceptions;
            fetchStrategy.ShowLoginDialog = showLoginDialog;
            ServerFeatures features = fetchStrategy.FetchServerData(server);
            if (features != null)
            {
                storage.AddOrModify(server, features);
            }
            return features;
        }

        public ServerFeatures GetFeaturesSilently(IServerKey server, bool checkCache)
        {
            // In silent mode the silent web service is used, and fetch errors give null instead of
            // throwing.
            return FetchFeatures(checkCache, server, true, false);
        }
    }
}
