/*
 * Lists three actions a session policy can choose: wait, log in again, or return the GUID.
 */
namespace NORSALIO.WS
{

    // * =======================================================================
    // * Module:    SessionPolicyAction.cs
    // * =======================================================================

    public enum SessionPolicyAction
    {
        WAIT = 0,
        RELOGIN = 1,
        RETURN_GUID = 2
    }
}
