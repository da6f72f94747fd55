/*
 * Builds a fresh fetch strategy per request: cache first and then server when checkCache is true,
 * or the server alone otherwise. Creating a new object each time keeps the flags set for one fetch
 * from affecting another.
 */
namespace NORSALIO.WS.Features
{
    public class FeaturesFetchStrategyFactory : IFeaturesFetchStrategyFactory
    {
        private IFeaturesStorage storage = null;
        private IFTHWebServiceFactory factory = null;
        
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
