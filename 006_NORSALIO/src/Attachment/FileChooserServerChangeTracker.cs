/*
 * Remembers the server and connection parameters used at the last login, and tells whether a given
 * server key would need a new login. Keys are resolved through the registry's GetActualServer, so
 * different keys that resolve to the same actual server count as unchanged. LoggedIn must run
 * first; before it, both stored fields are null.
 */
using System;

using NORSALIO.WS;

namespace NORSALIO.Attachment {
    public class FileChooserServerChangeTracker {
        private ICPRegistry cpRegistry;
        private IServerKey loggedInServer = null;
        private IConnectionParameters currentCp = null;

        public FileChooserServerChangeTracker(ICPRegistry cpRegistry) { 
            this.cpRegistry = cpRegistry;
        }

        public IServerKey CurrentServer {
            get { return loggedInServer;  }
        }

        public void LoggedIn(IServerKey server) {
            loggedInServer = cpRegistry.GetActualServer(server);
            currentCp = cpRegistry.GetConnectionParameters(server);
        }

        /// <summary>
        /// A relogin is needed if the resolved server differs from the one logged in, or if the
        /// login data in its connection parameters differs. The server test runs first and
        /// short-circuits the parameter lookup.
        /// </summary>
        public bool NeedRelogin(IServerKey newServer) {
            return ServerChanged(newServer) || CpChanged(newServer);
        }

        private bool CpChanged(IServerKey server) {
            IConnectionParameters cp = cpRegistry.GetConnectionParameters(server);
            // The parameters fetched now are compared against the ones captured by the last
            // LoggedIn call.
            return cp.LoginDataChanged(currentCp);                
        }

        private bool ServerChanged(IServerKey server) {
            IServerKey newServer = cpRegistry.GetActualServer(server);
            return !newServer.Equals(loggedInServer);
        }
    }
}
