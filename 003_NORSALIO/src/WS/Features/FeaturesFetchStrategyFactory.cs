/*
 * Chooses how server features are fetched: with checkCache true it returns a strategy that serves
 * stored features and only asks the server on a miss; otherwise it returns one that always queries
 * the server.
 */
namespace NORSALIO.WS.Features
{
    public class FeaturesFetchStrategyFactory : IFeaturesFetchStrategyFactory
    {
        private IFeaturesStorage storage;
        private IFTHWebServiceFactory factory;

        public FeaturesFetchStrategyFactory(IFeaturesStorage storage, IFTHWebServiceFactory factory)
        {
            this.storage = storage;
            this.factory = factory;
        }

        public IFeaturesFetchStrategy CreateStrategy(bool checkCache)
        {
            if (checkCache)
            {
                return new FetchFeaturesFromCache(storage, factory);
            }
            return new FetchFeaturesFromServer(factory);
        }
    }
}
