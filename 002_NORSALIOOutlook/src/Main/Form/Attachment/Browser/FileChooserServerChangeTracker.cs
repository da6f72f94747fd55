/*
 * Remembers which server and connection parameters were in use at the last login and tells whether
 * a newly chosen server key calls for logging in again.
 */
using NORSALIO.WS;

namespace NORSALIO.Outlook.Main.Form.Attachment.Browser
{
    public class FileChooserServerChangeTracker
    {
        private ICPRegistry cpRegistry;
        private IServerKey loggedInServer;
        private IConnectionParameters currentCp;

        public FileChooserServerChangeTracker(ICPRegistry cpRegistry)
        {
            this.cpRegistry = cpRegistry;
        }

        public IServerKey CurrentServer
        {
            get { return loggedInServer; }
        }

        public void LoggedIn(IServerKey server)
        {
            loggedInServer = cpRegistry.GetActualServer(server);
            currentCp = cpRegistry.GetConnectionParameters(server);
        }
    

        public bool NeedRelogin(IServerKey newServer)
        {
            // True when the key resolves to a different actual server or its connection parameters
            // report changed login data; the parameter check only runs when the server is
            // unchanged.
            return ServerChanged(newServer) || CpChanged(newServer);
        }

        private bool CpChanged(IServerKey server)
        {
            IConnectionParameters cp = cpRegistry.GetConnectionParameters(server);
            return cp.LoginDataChanged(currentCp);
        }

        private bool ServerChanged(IServerKey server)
        {
            IServerKey activeServer = cpRegistry.GetActualServer(server);
            return !activeServer.Equals(loggedInServer);
        }
    }
}
