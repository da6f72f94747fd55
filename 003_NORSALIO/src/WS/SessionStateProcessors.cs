/*
 * Three single-step processors for ApplyStateProcessor, so that each session transition runs under
 * the session's lock: start a login, finish it with session data, or finish it with an error. Each
 * stores its argument at construction and forwards it to the matching ISessionFSM method.
 */
using System;

namespace NORSALIO.WS
{
    public class BeginLoginAction : ISessionStateProcessor
    {
        public void ProcessSessionState(ISessionFSM fsm)
        {
            fsm.BeginLogin();
        }
    }

    public class LoginSuccessAction : ISessionStateProcessor
    {
        private NORSALIOSessionData sessionData;

        public LoginSuccessAction(NORSALIOSessionData sessionData)
        {
            this.sessionData = sessionData;
        }

        public void ProcessSessionState(ISessionFSM fsm)
        {
            fsm.LoginSuccess(sessionData);
        }
    }

    public class LoginErrorAction : ISessionStateProcessor
    {
        private Exception error;

        /// <summary>
        /// A null error is accepted and leaves the session expired with no LastError.
        /// </summary>
        public LoginErrorAction(Exception error)
        {
            this.error = error;
        }

        public void ProcessSessionState(ISessionFSM fsm)
        {
            fsm.LoginError(error);
        }
    }
}
