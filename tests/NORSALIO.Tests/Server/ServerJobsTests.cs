using System.Linq;
using System.Web.Services.Protocols;
using Microsoft.Win32;
using NORSALIO.Config;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions;
using Xunit;

namespace NORSALIO.Tests.Server
{
    /// <summary>
    /// The core's web service, joined as the programs join it (FTHWSContext and its factory),
    /// against the server stand-in on this machine.
    /// </summary>
    public class ServerJobsTests
    {
        private class Model : ConfigurationModel, IWritableConfigurationModel
        {
            public void ApplyChanges() { }
            public void DiscardChanges() { }
        }

        /// <summary>
        /// Registers the server's parameters under their own key (kept in the user's registry until
        /// the test removes them) and gives a silent web service of the context for it.
        /// </summary>
        private static void WithService(System.Action<IFTHWebService> job)
        {
            using (LocalServer server = new LocalServer())
            using (FTHWSContext context = new FTHWSContext(null, FTHWSConsts.TransferManagerAppId, new Model()))
            {
                ConnectionParameters cp = new ConnectionParameters(server.SiteUrl, LocalServer.User, LocalServer.Password);
                context.CPRegistry.GetConnectionParameters(cp.Server);
                context.CPRegistry.UpdateConnectionParameters(cp.Server, cp);
                try
                {
                    job(context.NORSALIOWebServiceFactory.CreateSilentWebService(cp.Server));
                }
                finally
                {
                    Registry.CurrentUser.OpenSubKey(@"Software\THRU\Client\Connections", true).DeleteSubKeyTree(cp.Server.ToString(), false);
                }
            }
        }

        [Fact]
        public void CreatesListsAndSearchesFolders()
        {
            WithService(ws =>
            {
                NORSALIOFolderData home = ws.GetFolderByName(ws.GetRootFolder().FolderID, LocalServer.User);
                ws.CreateFolder(home.FolderID, "Quarterly Reports");

                Assert.Equal(new[] { "Quarterly Reports" }, ws.GetFolders(home.FolderID, 0, 10).Select(f => f.Name));
                NORSALIOFolderSearchPagingData found = ws.SearchForFolders2("report", 0, 10);
                Assert.Equal(1, found.TotalMatchingFolders);
                Assert.Equal(home.FolderID, found.PageFolders[0].ParentFolderID);
            });
        }

        /// <summary>
        /// A name taken in the folder comes back as the SOAP fault the callers catch; a
        /// session the server no longer knows is not replaced silently: the user must log in.
        /// </summary>
        [Fact]
        public void FaultsReachTheCallerAndAnEndedSessionNeedsALogin()
        {
            WithService(ws =>
            {
                int home = ws.GetFolderByName(ws.GetRootFolder().FolderID, LocalServer.User).FolderID;
                ws.CreateFolder(home, "Twice");
                Assert.True(ServerError.FromSoap(Assert.Throws<SoapException>(() => ws.CreateFolder(home, "Twice"))).FolderAlreadyExists);

                NORSALIOService proxy = new NORSALIOService();
                proxy.Url = WsUrlUtils.GetWsUrl(ws.GetSessionData().ThruServerUrl);
                proxy.Close(ws.GetSessionData().SessionID);

                UserNotLoggedInException loggedOut = Assert.Throws<UserNotLoggedInException>(() => ws.GetFolders(home, 0, 10));
                Assert.Equal(ServerErrorCode.SESSION_DOES_NOT_EXIST, ServerError.FromSoap((SoapException)loggedOut.InnerException).ErrorCode);
            });
        }
    }
}
