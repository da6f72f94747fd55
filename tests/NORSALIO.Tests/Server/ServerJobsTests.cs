using System.Web.Services.Protocols;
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
        /// <summary>
        /// A name taken in the folder comes back as the SOAP fault the callers catch; a
        /// session the server no longer knows is not replaced silently: the user must log in.
        /// </summary>
        [Fact]
        public void FaultsReachTheCallerAndAnEndedSessionNeedsALogin()
        {
            using (SignedInService signedIn = new SignedInService())
            {
                IFTHWebService ws = signedIn.Service;
                int home = signedIn.Home.FolderID;
                ws.CreateFolder(home, "Twice");
                Assert.True(ServerError.FromSoap(Assert.Throws<SoapException>(() => ws.CreateFolder(home, "Twice"))).FolderAlreadyExists);

                NORSALIOService proxy = new NORSALIOService();
                proxy.Url = WsUrlUtils.GetWsUrl(ws.GetSessionData().ThruServerUrl);
                proxy.Close(ws.GetSessionData().SessionID);

                UserNotLoggedInException loggedOut = Assert.Throws<UserNotLoggedInException>(() => ws.GetFolders(home, 0, 10));
                Assert.Equal(ServerErrorCode.SESSION_DOES_NOT_EXIST, ServerError.FromSoap((SoapException)loggedOut.InnerException).ErrorCode);
            }
        }
    }
}
