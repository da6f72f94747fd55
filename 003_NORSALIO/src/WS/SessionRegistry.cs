/*
 * Keeps one session per resolved server, creating sessions lazily from the service locator and
 * re-keying them when connection parameters change. Each lookup first maps the key to its actual
 * server through the connection-parameter registry, so keys that resolve to the same server share
 * one session. The CPChanged handler moves a session under its new server key, gives it the new
 * parameters and expires it, so the next request logs in again.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Framework;
using NORSALIO.Common.Utils;

namespace NORSALIO.WS
{
    public class SessionRegistry : ISessionRegistry
    {
        private IServiceLocator locator;
        private ICPRegistry cpRegistry;
        private Dictionary<IServerKey, ISession> sessions = new Dictionary<IServerKey, ISession>();

        public SessionRegistry(IServiceLocator locator, ICPRegistry cpRegistry)
        {
            this.locator = locator;
            this.cpRegistry = cpRegistry;
            cpRegistry.CPChanged += new BinaryAction<IConnectionParameters, IConnectionParameters>(CPChanged);
        }

        public ISession GetSession(IServerKey server)
        {
            // Locked so that two threads cannot both create a session for the same server.
            lock (this)
            {
                IServerKey actualServer = cpRegistry.GetActualServer(server);
                if (!sessions.ContainsKey(actualServer))
                {
                    AddSession(actualServer);
                }
                return sessions[actualServer];
            }
        }

        private void AddSession(IServerKey serverKey)
        {
            ISession newSession = locator.GetObject<ISession>();
            newSession.ConnectionParameters = cpRegistry.GetConnectionParameters(serverKey);
            sessions.Add(serverKey, newSession);
        }

        private void CPChanged(IConnectionParameters newParams, IConnectionParameters oldParams)
        {
            lock (this)
            {
                IServerKey config = oldParams.Server;
                // The lock is entered again inside GetSession. C# locks are reentrant on the same
                // thread, so this does not block.
                ISession session = GetSession(config);
                System.Diagnostics.Debug.Assert(session != null);
                // Equal parameters leave the session untouched. Otherwise Dictionary.Add requires
                // that no session is already stored under the new server key.
                if (!session.ConnectionParameters.Equals(newParams))
                {
                    sessions.Remove(config);
                    sessions.Add(newParams.Server, session);
                    session.ConnectionParameters = newParams;
                    // Takes effect only if the session was valid, and a null reason keeps silent
                    // relogin allowed.
                    session.Expire(null);
                }
            }
        }
    }
}
