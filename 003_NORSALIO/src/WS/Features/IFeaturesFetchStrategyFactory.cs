namespace NORSALIO.WS.Features
{
    /// <summary>
    /// Summary description for IFeaturesFetchStrategyFactory.
    /// </summary>
    public interface IFeaturesFetchStrategyFactory
    {
        /// <summary>
        /// The cache flag is fixed when the strategy is created.
        /// </summary>
        IFeaturesFetchStrategy CreateStrategy( bool checkCache );
    }
}
