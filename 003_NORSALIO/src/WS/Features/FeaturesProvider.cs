/*
 * Fetches a server's features through a strategy from the factory and writes every non-null result
 * back into storage; a null result leaves the stored entry as it was. The two public entry points
 * differ only in the flags they set on the strategy before fetching.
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
            // Interactive mode: errors are rethrown and a login attempt is allowed.
            return FetchFeatures(checkCache, server, false, true);
        }

        private ServerFeatures FetchFeatures(bool checkCache, IServerKey server, bool eatExceptions, bool showLoginDialog)
        {
            IFeaturesFetchStrategy strategy = factory.CreateStrategy(checkCache);
            strategy.EatExceptions = eatExceptions;
            strategy.ShowLoginDialog = showLoginDialog;
            ServerFeatures feat = strategy.FetchServerData(server);
            if (feat != null)
            {
                storage.AddOrModify(server, feat);
            }
            return feat;
        }

        public ServerFeatures GetFeaturesSilently(IServerKey server, bool checkCache)
        {
            // Silent mode: no login prompt, and any failure yields null instead of an exception.
            return FetchFeatures(checkCache, server, true, false);
        }
    }
    
}
