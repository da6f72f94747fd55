/*
 * Lists session states; EXPIRED is zero, so an unset SessionState value reads as EXPIRED.
 */
namespace NORSALIO.WS
{

    // * =======================================================================
    // * Module:    SessionState.cs
    // * =======================================================================

    public enum SessionState
    {
        EXPIRED = 0,
        LOGGING_IN = 1,
        VALID = 2
    }
}
