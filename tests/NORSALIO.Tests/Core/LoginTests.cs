using System;
using System.Web.Services.Protocols;
using Microsoft.Win32;
using NORSALIO.Config;
using NORSALIO.Tests.Server;
using NORSALIO.WS;
using NORSALIO.WS.Login;
using NORSALIO.WS.Services;
using NORSALIO.WS.SSL;
using Xunit;

namespace NORSALIO.Tests.Core
{
    public class LoginTests
    {
        private class Model : ConfigurationModel, IWritableConfigurationModel
        {
            public void ApplyChanges() { }
            public void DiscardChanges() { }
        }

        /// <summary>
        /// As the programs join it: the context's registry takes the default server's parameters
        /// (as the options page gives them), and a web service of the factory logs in on its first
        /// call, silently.
        /// </summary>
        [Fact]
        public void WebServiceOfTheContextLogsInToTheDefaultServer()
        {
            using (LocalServer server = new LocalServer())
            using (FTHWSContext context = new FTHWSContext(null, FTHWSConsts.TransferManagerAppId, new Model()))
            {
                ConnectionParameters cp = new ConnectionParameters(server.SiteUrl, LocalServer.User, LocalServer.Password);
                string previousDefault = (string)Registry.CurrentUser.OpenSubKey(Connections).GetValue("DefaultServer");
                try
                {
                    context.CPRegistry.UpdateConnectionParameters(ServerKeys.Default, cp);
                    IFTHWebService service = context.NORSALIOWebServiceFactory.CreateSilentWebService(ServerKeys.Default);

                    NORSALIOFolderData root = service.GetRootFolder();
                    Assert.NotNull(root);
                    Assert.Equal(server.SiteUrl, service.GetSessionData().ThruServerUrl);
                }
                finally
                {
                    // The parameters went to the user's registry: leave it as it was.
                    RegistryKey connections = Registry.CurrentUser.OpenSubKey(Connections, true);
                    connections.DeleteSubKeyTree(new ServerKey(cp).ToString(), false);
                    if (previousDefault == null)
                        connections.DeleteValue("DefaultServer", false);
                    else
                        connections.SetValue("DefaultServer", previousDefault);
                }
            }
        }

        private const string Connections = @"Software\THRU\Client\Connections";

        [Fact]
        public void PasswordLoginOpensASessionAndAWrongPasswordIsRefused()
        {
            using (LocalServer server = new LocalServer())
            {
                Model model = new Model();
                IAuthenticatorFactory factory = new AuthenticatorFactory(new FTHServiceRegistry(model),
                    new TicketServiceRegistry(model), new CertificateValidator(new NORSALIOCertificatePolicy(), null, null),
                    new ThruServerUrlRegistry(), 1);

                // The site URL as a user enters it; the web-service path is added by the parameters.
                NORSALIOSessionData data = factory.GetAuthenticator(
                    new ConnectionParameters(server.SiteUrl, LocalServer.User, LocalServer.Password), null).Login(true);
                Assert.NotEqual(Guid.Empty, data.SessionID);

                SoapException refused = Assert.Throws<SoapException>(() => factory.GetAuthenticator(
                    new ConnectionParameters(server.SiteUrl, LocalServer.User, "wrong"), null).Login(true));
                ConnectionParameters wrong = new ConnectionParameters(server.SiteUrl, LocalServer.User, "wrong");
                string shown = new ErrorMessageFormatter(new ThruServerUrlRegistry(), model).FormatErrorMessage(refused, wrong, true, false);
                Assert.StartsWith("Incorrect username or password.", shown);
            }
        }
    }
}
