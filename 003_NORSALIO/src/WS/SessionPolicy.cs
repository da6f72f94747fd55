/*
 * Brings a server's session to a valid state and returns its session data, logging in again when
 * needed. EnsureLoggedIn runs a loop in two steps. First, under the session's lock, the session
 * calls back ProcessSessionState, which picks an action from the state and stores it in a field.
 * Then ProcessAction carries out that action outside the lock. The loop ends only when the action
 * is RETURN_GUID and the server-change check has passed. A failed or refused relogin falls back to
 * Invalidate, which asks for new connection parameters, and callers receive errors as
 * UserNotLoggedInException.
 */
using System;
using NORSALIO.WS.Login;
using log4net;
using NORSALIO.Ticket;
using NORSALIO.Common.Utils;
using NORSALIO.WS.Exceptions;

namespace NORSALIO.WS
{
    public class SessionPolicy : ISessionPolicy, ISessionStateProcessor
    {
        private static ILog log = LogManager.GetLogger(typeof(ISessionPolicy));

        private ILoginUtils utils;
        private ISessionRegistry registry;
        private ICPRegistry cpRegistry;
        /// <summary>
        /// Set by ProcessSessionState and read by EnsureLoggedIn after each pass, so the policy
        /// object carries the result of its most recent pass.
        /// </summary>
        private SessionPolicyAction action = SessionPolicyAction.RETURN_GUID;
        private NORSALIOSessionData sessionData = null;
        /// <summary>
        /// In silent mode, failures fail the login and throw instead of asking for new connection
        /// parameters through Invalidate.
        /// </summary>
        private bool silent = false;

        public SessionPolicyAction Action
        {
            get { return action; }
        }

        public NORSALIOSessionData SessionData
        {
            get { return sessionData; }
        }

        public bool IsSilent
        {
            set { silent = value; }
        }

        public SessionPolicy(ISessionRegistry registry, ILoginUtils utils, ICPRegistry cpRegistry)
        {
            this.registry = registry;
            this.utils = utils;
            this.cpRegistry = cpRegistry;
        }

        public NORSALIOSessionData EnsureLoggedIn(IServerKey server)
        {
            IServerKey actualServer = server;
            // A default key is resolved to its real server only for the server-change check. The
            // session itself is looked up with the original key, which the registry resolves on
            // its own.
            if (server.IsDefault) actualServer = cpRegistry.GetActualServer(server);
            // Example: an expired session gives RELOGIN and moves to LOGGING_IN. After a
            // successful relogin, the next pass sees VALID and returns. A second caller arriving
            // meanwhile sees LOGGING_IN, waits, then loops again.
            do
            {
                ISession session = registry.GetSession(server);
                session.ApplyStateProcessor(this);
                ProcessAction(action, session, server, actualServer);
            }
            while (action != SessionPolicyAction.RETURN_GUID);
            return sessionData;
        }

        public void ExpireSession(IServerKey server, Exception reason)
        {
            registry.GetSession(server).Expire(reason);
        }

        /// <summary>
        /// Runs under the session lock. For EXPIRED it also marks the session LOGGING_IN, so
        /// concurrent callers get WAIT and only one of them performs the login.
        /// </summary>
        public void ProcessSessionState(ISessionFSM fsm)
        {
            switch (fsm.State)
            {
                case SessionState.EXPIRED:
                    action = SessionPolicyAction.RELOGIN;
                    fsm.BeginLogin();
                    break;
                case SessionState.LOGGING_IN:
                    action = SessionPolicyAction.WAIT;
                    break;
                case SessionState.VALID:
                    sessionData = fsm.SessionData;
                    action = SessionPolicyAction.RETURN_GUID;
                    break;
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// The parameter shadows the field of the same name; EnsureLoggedIn passes the field's
        /// current value.
        /// </summary>
        public void ProcessAction(SessionPolicyAction action, ISession session, IServerKey server, IServerKey actualServer)
        {
            switch (action)
            {
                case SessionPolicyAction.RELOGIN:
                    Relogin(session, server);
                    break;
                case SessionPolicyAction.WAIT:
                    session.WaitForLogin();
                    break;
                case SessionPolicyAction.RETURN_GUID:
                    CheckServerChange(session, actualServer);
                    break;
                default:
                    throw new InvalidOperationException();
            }
        }

        private void CheckServerChange(ISession session, IServerKey actualServer)
        {
            try
            {
                // The delegate handles an SSO key, comparing the server reported in the session
                // data with the one bound to the key.
                actualServer.Accept(Do.WithSsoKey(delegate(SsoServerKey serverKey)
                {
                    serverKey.CheckServerChanged(sessionData);
                }));
            }
            catch (ServerChangedException ex)
            {
                // Fails the login with the change as its error before rethrowing, so waiting
                // threads wake and fail with the same cause.
                session.ApplyStateProcessor(new LoginErrorAction(ex));
                throw;
            }
        }

        private void Relogin(ISession session, IServerKey server)
        {
            // A silent relogin reuses the stored connection parameters. It is refused after errors
            // such as an expired password or a locked-out user.
            if (session.AllowSilentRelogin)
            {
                try
                {
                    NORSALIOSessionData sessionData = utils.Login(session.ConnectionParameters, silent);
                    session.ApplyStateProcessor(new LoginSuccessAction(sessionData));
                }
                catch (Exception e)
                {
                    log.Debug("Exception at relogin:", e);
                    // Silent mode ends the login with the error and throws. Otherwise the error is
                    // kept, and Invalidate gets a chance to obtain new parameters.
                    if (silent)
                    {
                        session.ApplyStateProcessor(new LoginErrorAction(e));
                        throw new UserNotLoggedInException(e, false);
                    }
                    session.LastError = e;
                    Invalidate(session, server);
                }
            }
            else
            {
                if (!silent)
                {
                    Invalidate(session, server);
                }
                else
                {
                    session.ApplyStateProcessor(new LoginErrorAction(session.LastError));
                    throw new UserNotLoggedInException(session.LastError, false);
                }
            }
        }

        /// <summary>
        /// Obtains new connection parameters together with session data. If they point to the same
        /// server, it adopts them and completes the login. If they point to another server, it
        /// fails this login and expires the new server's session.
        /// </summary>
        private void Invalidate(ISession session, IServerKey server)
        {
            try
            {
                CPWithSession result = utils.GetNewCP(server, session);
                IConnectionParameters oldCp = session.ConnectionParameters;
                IConnectionParameters newCp = result.ConnectionParameters;
                // On a server change, this session keeps its old parameters and ends EXPIRED with
                // no error, so the loop in EnsureLoggedIn asks the registry again.
                if (newCp.ServerChanged(oldCp))
                {
                    session.ApplyStateProcessor(new LoginErrorAction(null));
                    ExpireSession(newCp.Server, null);
                }
                else
                {
                    session.ConnectionParameters = result.ConnectionParameters;
                    session.ApplyStateProcessor(new LoginSuccessAction(result.SessionData));
                }
                // Runs in both branches, so the registry records the new parameters even when the
                // server changed.
                cpRegistry.UpdateConnectionParameters(server, newCp);
            }
            catch (UserNotLoggedInException ex)
            {
                // UserNotLoggedInException is rethrown unchanged after failing the login. Any
                // other exception is wrapped below, so callers see a single exception type.
                session.ApplyStateProcessor(new LoginErrorAction(ex));
                throw;
            }
            catch (Exception ex)
            {
                session.ApplyStateProcessor(new LoginErrorAction(ex));
                throw new UserNotLoggedInException(ex, false);
            }
        }
    }
}
