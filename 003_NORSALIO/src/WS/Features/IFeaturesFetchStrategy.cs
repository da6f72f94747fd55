namespace NORSALIO.WS.Features {
    /// <summary>
    /// Classes implementing this interface fetch data from the
    /// server with specific parameters.
    /// </summary>
    public interface IFeaturesFetchStrategy {

        /// <summary>
        /// Fetching features from the server.
        /// </summary>
        /// <param name="server">the server to fetch features from</param>
        /// <returns>fetched features</returns>
        ServerFeatures FetchServerData( IServerKey server );

        /// <summary>
        /// If this property is set to true exceptions will be eaten.
        /// Otherwise the exception will be propagated.
        /// </summary>
        bool EatExceptions { set; }

        /// <summary>
        /// Set this property to true if you want to display 
        /// the login dialog. Otherwise - set it to false.
        /// </summary>
        bool ShowLoginDialog { set; }
    }
}
