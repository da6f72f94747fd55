/*
 * Throws InvalidThruProtocolException for null session data, an empty SessionID Guid, or a UserID
 * of -1 or below.
 */
using System;
using NORSALIO.WS.Exceptions;


namespace NORSALIO.WS.Login
{
    public class AuthenticatorUtils
    {
        public static void CheckSessionDataValid(NORSALIOSessionData data)
        {
            if (data == null || data.SessionID == Guid.Empty || data.UserID <= -1)
                throw new InvalidThruProtocolException();
        }
    }
}
