namespace NORSALIO.WS.Features {
    /// <summary>
    /// Provides server features.
    /// </summary>
    public interface IFeaturesProvider {

        /// <summary>
        /// Gets features of the server identified by its URL.
        /// </summary>
        /// <param name="server">The number of the server</param>
        /// <param name="checkCache">Check the cache or not</param>
        /// <returns>the features of the server</returns>
        ServerFeatures GetFeatures( IServerKey server, bool checkCache );

        /// <summary>
        /// Gets features of the server identified by its URL.
        /// </summary>
        /// <param name="server">The number of the server</param>
        /// <param name="checkCache">Check the cache or not</param>
        /// <returns>the features of the server</returns>
        ServerFeatures GetFeaturesSilently( IServerKey server, bool checkCache );
    }
}
