namespace NORSALIO.WS.Features {
    /// <summary>
    ///
    /// NOTE: When developing new features use 1, 2, 4, 8, etc.
    ///       i.e. ( 2 ^ ( N - 1 )) where N = 1, 2, 3 ...
    /// 
    /// NOTE: Never change the values of already defined features.
    /// </summary>
    public enum ServerFeature {
        /// <summary>
        /// Values are bit flags, so the next feature must be 2.
        /// </summary>
        PROTECTED_MESSAGE		= 1,
    }
}
