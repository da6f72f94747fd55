namespace NORSALIO.WS.Features {
    /// <summary>
    /// Provides persistent storage for server features.
    /// </summary>
    public interface IFeaturesStorage {
        
        /// <summary>
        /// Adds or modifies features for a particular server. 
        /// New features replace the old stored features.
        /// </summary>
        /// <param name="aKey">server key</param>
        /// <param name="features">new features</param>
        void AddOrModify( IServerKey aKey, ServerFeatures features );

        /// <summary>
        /// Gets stored features for a particular server.
        /// </summary>
        /// <param name="key">server key</param>
        /// <returns>server features or <B>null</B> if features are not found</returns>
        ServerFeatures GetFeaturesForServer( IServerKey key );

        /// <summary>
        /// Marks a feature as no longer supported by a particular server.
        /// </summary>
        void FeatureDisabled( IServerKey key, ServerFeature feature );
    }
}
