namespace NORSALIO.WS.Features
{
    /// <summary>
    /// Interface for a factory that returns cache strategies.
    /// 
    /// Handles reading the settings in the features folder that drive
    /// the strategies used to get server data.
    /// </summary>
    public interface IFeaturesFetchStrategyFactory
    {
        /// <summary>
        /// Returns a strategy for one fetch; checkCache true means the cache is consulted first.
        /// true means try the cached features first.
        /// </summary>
        IFeaturesFetchStrategy CreateStrategy(bool checkCache);
    }
}
