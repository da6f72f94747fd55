namespace NORSALIO.WS.Exceptions {

    /// <summary>
    /// Maps service exceptions to ones suited for display to the user.
    /// </summary>
    public interface IWSExceptionConverter {
        
        /// <summary>
        /// Converts an exception to a more user friedly format.
        /// </summary>
        /// <param name="exception">the exception to convert</param>
        /// <returns>a converted exception</returns>
        System.Exception Convert(System.Exception exception);
    }
}
