/*
 * Per-server login state machine with three states: EXPIRED, LOGGING_IN and VALID. BeginLogin
 * starts a login and resets a manual-reset event. LoginSuccess or LoginError ends the login and
 * sets the event, so threads blocked in WaitForLogin wake and read the outcome. Session policies
 * drive these transitions through ApplyStateProcessor, which holds the session lock while the
 * processor runs, and Expire takes the same lock. LastError keeps the error that ended the last
 * login or session, and AllowSilentRelogin records whether that error still permits logging in
 * again without the user.
 */
using System;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using log4net;
using NORSALIO.WS.Exceptions;
using NORSALIO.Common.Utils;
using System.Data.SqlTypes;
using System.Web.Services.Protocols;
using System.Windows.Forms;

namespace NORSALIO.WS
{
    public class Session : ISessionFSM, ISession
    {
        private static ILog log = LogManager.GetLogger(typeof(Session));

        /// <summary>
        /// Starts unsignalled. Once a login finishes it stays set, so later waiters return at once
        /// until the next BeginLogin.
        /// </summary>
        private ManualResetEvent loginEvent = new ManualResetEvent(false);
        private NORSALIOSessionData sessionData = null;
        /// <summary>
        /// New sessions start expired, so the first request always goes through a login.
        /// </summary>
        private SessionState state = SessionState.EXPIRED;
        private IConnectionParameters cp = WS.ConnectionParameters.Empty;
        private Exception lastError;
        private bool allowSilentRelogin = true;

        public NORSALIOSessionData SessionData
        {
            get { return sessionData; }
        }

        public SessionState State
        {
            get { return state; }
        }

        public IConnectionParameters ConnectionParameters
        {
            get
            {
                return cp;
            }
            set
            {
                cp = value;
            }
        }

        public Exception LastError
        {
            get
            {
                return lastError;
            }
            set
            {
                lastError = value;
            }
        }

        public bool AllowSilentRelogin
        {
            get { return allowSilentRelogin; }
        }

        public void Expire(Exception reason)
        {
            lock (this)
            {
                // Only a valid session expires. During LOGGING_IN the call does nothing, so a
                // login in progress is not interrupted.
                if (state == SessionState.VALID)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("Session expired " + Environment.StackTrace);
                    }
                    state = SessionState.EXPIRED;
                    // A null reason allows silent relogin, because null is neither a SoapException
                    // nor a ServerError.
                    allowSilentRelogin = SilentReloginAllowed(reason);
                    lastError = reason;
                }
            }
        }

        /// <summary>
        /// Returns false when the server says the session does not exist. For a ServerError, it
        /// also returns false when the password has expired or the user is locked out. Any other
        /// exception returns true.
        /// </summary>
        private static bool SilentReloginAllowed(Exception ex)
        {
            if (ex is SoapException) {
                return !SessionDoesNotExist(ServerError.FromSoap((SoapException)ex));
            }
            if (ex is ServerError)
            {
                ServerError serverError = (ServerError)ex;
                return !SessionDoesNotExist(serverError) &&
                    serverError.ErrorCode != ServerErrorCode.PASSWORD_EXPIRED &&
                    serverError.ErrorCode != ServerErrorCode.USER_IS_LOCKED_OUT;
            }
            return true;
        }

        private static bool SessionDoesNotExist(ServerError e)
        {
            return e.ErrorCode == ServerErrorCode.SESSION_DOES_NOT_EXIST;
        }

        public void ApplyStateProcessor(ISessionStateProcessor stateProcessor)
        {
            lock (this)
            {
                stateProcessor.ProcessSessionState(this);
            }
        }

        /// <summary>
        /// Takes no lock itself. SessionPolicy calls it from ProcessSessionState while
        /// ApplyStateProcessor holds the lock.
        /// </summary>
        public void BeginLogin()
        {
            state = SessionState.LOGGING_IN;
            loginEvent.Reset();
        }

        public void LoginSuccess(NORSALIOSessionData sessionData)
        {
            state = SessionState.VALID;
            this.sessionData = sessionData;
            lastError = null;
            loginEvent.Set();
            allowSilentRelogin = true;
        }

        /// <summary>
        /// Unlike LoginSuccess, this leaves AllowSilentRelogin unchanged.
        /// </summary>
        public void LoginError(Exception error)
        {
            if (log.IsDebugEnabled)
            {
                log.Debug("Session expired " + Environment.StackTrace);
            }
            state = SessionState.EXPIRED;
            lastError = error;
            loginEvent.Set();
        }

        public void WaitForLogin()
        {
            // On a thread running a Windows Forms message loop this throws at once instead of
            // blocking, because waiting there would freeze the UI until another thread finished
            // the login.
            if (Application.MessageLoop)
            {
                throw new UserNotLoggedInException();
            }
            loginEvent.WaitOne();
            // LoginError also sets the event, so EXPIRED here means the awaited login failed. Its
            // error becomes the inner exception.
            if (state == SessionState.EXPIRED)
            {
                throw new UserNotLoggedInException(lastError, false);
            }
        }
    }
}
