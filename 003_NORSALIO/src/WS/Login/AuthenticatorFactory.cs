/*
 * Builds the authenticator for a connection by visiting its connection parameters. A password
 * authenticator receives the full ConnectionParameters. An SSO authenticator receives only the
 * TicketServerUrl, together with the ticket service and URL registries. Both share the service
 * registry, certificate validator and client application id held by the factory.
 */
using NORSALIO.WS.Services;
using NORSALIO.WS.SSL;
using NORSALIO.WS.Exceptions;

namespace NORSALIO.WS.Login
{
    public class AuthenticatorFactory : IAuthenticatorFactory
    {
        private IFTHServiceRegistry serviceRegistry;
        private readonly int clientAppId;
        private ICertificateValidator certValidator;
        private ITicketServiceRegistry ticketServiceRegistry;
        private IThruServerUrlRegistry urlRegistry;

        public AuthenticatorFactory
            (
                IFTHServiceRegistry serviceRegistry,
                ITicketServiceRegistry ticketServiceRegistry, 
                ICertificateValidator certValidator, 
                IThruServerUrlRegistry urlRegistry, 
                int clientAppId
            )
        {
            this.serviceRegistry = serviceRegistry;
            this.clientAppId = clientAppId;
            this.certValidator = certValidator;
            this.ticketServiceRegistry = ticketServiceRegistry;
            this.urlRegistry = urlRegistry;
        }

        private IAuthenticator GetPasswordAuthenticator(ConnectionParameters cp, NORSALIO.Config.ProxyConfig proxyConfig)
        {
            return new PasswordAuthenticator(cp, proxyConfig, serviceRegistry, certValidator, clientAppId);
        }

        private IAuthenticator GetSsoAuthenticator(string ticketServerUrl, NORSALIO.Config.ProxyConfig proxyConfig)
        {
            System.Diagnostics.Debug.Assert(ticketServerUrl != null);
            return new SsoAuthenticator(ticketServerUrl, proxyConfig, serviceRegistry, ticketServiceRegistry, certValidator, urlRegistry, clientAppId);
        }

        public IAuthenticator GetAuthenticator(IConnectionParameters cp, NORSALIO.Config.ProxyConfig proxyConfig)
        {
            // Debug.Assert checks only in debug builds; in a release build a null cp fails at
            // cp.Accept with a NullReferenceException.
            System.Diagnostics.Debug.Assert(cp != null);
            IAuthenticator auth = null;
            // Each anonymous delegate captures the local auth and proxyConfig, so whichever one
            // the dispatcher invokes writes its result straight into auth.
            CPTypeDispatcher cpTypeDispatcher = new CPTypeDispatcher(
                delegate(ConnectionParameters connPars) { auth = GetPasswordAuthenticator(connPars, proxyConfig); },
                delegate(SsoConnectionParameters connPars) { auth = GetSsoAuthenticator(connPars.TicketServerUrl, proxyConfig); }
                );
            cp.Accept(cpTypeDispatcher); //auth variable gets assigned
            // If Accept invokes neither delegate, auth stays null and null is returned.
            return auth;
        }
    }
}
