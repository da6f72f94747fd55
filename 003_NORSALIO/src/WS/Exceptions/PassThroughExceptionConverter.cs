namespace NORSALIO.WS.Exceptions {

    /// <summary>
    /// Hands every exception on as it is, so callers of the shared web services catch SOAP faults
    /// themselves; ModelUpdaterFactory wraps it in SoapExceptionConverter where it wants ServerError.
    /// </summary>
    public class PassThroughExceptionConverter : IWSExceptionConverter {
        public System.Exception Convert(System.Exception exception) {
            return exception;
        }
    }
}
