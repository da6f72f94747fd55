/*
 * Tests password login against a LocalServer. An authenticator factory is built from service and
 * URL registries over an in-memory configuration model, and a login with the server's user and
 * password must yield a non-empty session ID. A login with a wrong password must throw a
 * SoapException, which the error formatter turns into the incorrect username or password message.
 */
using System;
using System.Web.Services.Protocols;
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
        /// <summary>
        /// A writable configuration model whose ApplyChanges and DiscardChanges are empty; the
        /// registries and the error formatter take it in place of the user's settings.
        /// </summary>
        private class Model : ConfigurationModel, IWritableConfigurationModel
        {
            public void ApplyChanges() { }
            public void DiscardChanges() { }
        }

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

                // A refused password surfaces as a SoapException thrown by Login, not as session
                // data; the formatter is then given parameters matching that refused attempt.
                SoapException refused = Assert.Throws<SoapException>(() => factory.GetAuthenticator(
                    new ConnectionParameters(server.SiteUrl, LocalServer.User, "wrong"), null).Login(true));
                ConnectionParameters wrong = new ConnectionParameters(server.SiteUrl, LocalServer.User, "wrong");
                string shown = new ErrorMessageFormatter(new ThruServerUrlRegistry(), model).FormatErrorMessage(refused, wrong, true, false);
                Assert.StartsWith("Incorrect username or password.", shown);
            }
        }
    }
}
