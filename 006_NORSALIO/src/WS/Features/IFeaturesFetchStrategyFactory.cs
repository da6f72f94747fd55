namespace NORSALIO.WS.Features
{
    public interface IFeaturesFetchStrategyFactory
    {
        /// <summary>
        /// true means try the cached features first.
        /// </summary>
        IFeaturesFetchStrategy CreateStrategy(bool checkCache);
    }
}
