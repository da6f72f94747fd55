/*
 * Declares one login call that returns session data; the flag requests silent login.
 */
namespace NORSALIO.WS.Login
{
    public interface IAuthenticator
    {
        NORSALIOSessionData Login( bool silent );
    }
}
