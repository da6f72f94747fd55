namespace NORSALIO.WS {
    /// <summary>
    /// Constants concerning NORSALIOWebService
    /// </summary>
    public class FTHWSConsts {
        /// <summary>
        /// Client application id of the upload transfer manager
        /// </summary>
        public const int TransferManagerAppId = 1;
        /// <summary>
        /// Second client application id, used the same way as TransferManagerAppId.
        /// </summary>
        public const int OutlookPluginAppId = 2;
    }
}
