using System;
using System.ComponentModel;
using NORSALIO.Config;
using NORSALIO.WS;

namespace NORSALIO.Tests.Server
{
    /// <summary>
    /// A web service of the programs' context signed in to a server stand-in of its own, as the
    /// registry of the context gets the server's parameters; Dispose stops the server and takes
    /// the parameters out of the user's registry again.
    /// </summary>
    public sealed class SignedInService : IDisposable
    {
        private class Model : ConfigurationModel, IWritableConfigurationModel
        {
            public void ApplyChanges() { }
            public void DiscardChanges() { }
        }

        private readonly LocalServer server = new LocalServer();
        private readonly Model config = new Model();
        private readonly FTHWSContext context;
        private readonly ConnectionParameters cp;

        /// <param name="password">The password the user's settings hold (a wrong one: the login fails).</param>
        /// <param name="gui">The GUI thread the context shows its dialogs on.</param>
        public SignedInService(string password = LocalServer.Password, ISynchronizeInvoke gui = null)
        {
            context = new FTHWSContext(gui, FTHWSConsts.TransferManagerAppId, config);
            cp = new ConnectionParameters(server.SiteUrl, LocalServer.User, password);
            // A server the registry has read once can take new parameters.
            context.CPRegistry.GetConnectionParameters(cp.Server);
            context.CPRegistry.UpdateConnectionParameters(cp.Server, cp);
            Service = context.NORSALIOWebServiceFactory.CreateSilentWebService(cp.Server);
        }

        public IFTHWebService Service { get; private set; }

        /// <summary>The context's web services and server registry, and the signed-in server.</summary>
        public IFTHWebServiceFactory Factory
        {
            get { return context.NORSALIOWebServiceFactory; }
        }

        public ICPRegistry Registry
        {
            get { return context.CPRegistry; }
        }

        public IServerKey Server
        {
            get { return cp.Server; }
        }

        /// <summary>The programs' settings, as the context reads them.</summary>
        public IConfigurationModel Config
        {
            get { return config; }
        }

        /// <summary>The user's home folder, under the root.</summary>
        public NORSALIOFolderData Home
        {
            get { return Service.GetFolderByName(Service.GetRootFolder().FolderID, LocalServer.User); }
        }

        public void Dispose()
        {
            context.Dispose();
            server.Dispose();
            Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\THRU\Client\Connections", true)
                .DeleteSubKeyTree(cp.Server.ToString(), false);
        }
    }
}
