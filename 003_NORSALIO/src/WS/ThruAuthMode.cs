namespace NORSALIO.WS
{

    // * =======================================================================
    // * Module:    ThruAuthMode.cs
    // * Notes:     defines the available thruAuth modes that tells how the plugin
    // *            will authenticate
    // * =======================================================================
    public enum ThruAuthMode
    {
        /// <summary>
        /// Only the first value is set explicitly; the next one is 1.
        /// </summary>
        PASSWORD_BASED = 0,
        SINGLE_SIGN_ON
    }
}
