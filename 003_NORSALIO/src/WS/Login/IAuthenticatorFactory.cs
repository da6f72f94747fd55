/*
 * Builds an authenticator from connection parameters and a proxy configuration.
 */
using NORSALIO.Config;

namespace NORSALIO.WS.Login
{
    public interface IAuthenticatorFactory {
        IAuthenticator GetAuthenticator( IConnectionParameters cp, ProxyConfig proxyConfig );
    }
}
