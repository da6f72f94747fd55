using System;
using System.Net;
using NORSALIO.Common.Utils;
using NORSALIO.Config;
using NORSALIO.WS.Services;
using NORSALIO.WS.SSL;

namespace NORSALIO.WS.Login
{
    /// <summary>
    /// Logs in with the user name and password of the connection parameters.
    /// </summary>
    public class PasswordAuthenticator : IAuthenticator
    {
        private ConnectionParameters cp;
        private ProxyConfig proxyConfig;
        private IFTHServiceRegistry serviceRegistry;
        private ICertificateValidator certValidator;
        private int clientAppId;

        public PasswordAuthenticator(ConnectionParameters cp, ProxyConfig proxyConfig, IFTHServiceRegistry serviceRegistry,
            ICertificateValidator certValidator, int clientAppId)
        {
            this.cp = cp;
            this.proxyConfig = proxyConfig;
            this.serviceRegistry = serviceRegistry;
            this.certValidator = certValidator;
            this.clientAppId = clientAppId;
        }

        public NORSALIOSessionData Login(bool silent)
        {
            string url = cp.WebServiceUrl;
            IFTHService service = serviceRegistry.GetService(url, proxyConfig == null);
            NORSALIOSessionData data = Call(service, proxyConfig, certValidator, url, silent,
                delegate { return service.Open(cp.UserName, cp.Password, clientAppId); });
            AuthenticatorUtils.CheckSessionDataValid(data);
            return data;
        }

        /// <summary>
        /// Calls the service through the given proxy configuration (null: the service's own), and
        /// restores the service's proxy afterwards. A certificate the user has not accepted yet
        /// fails the first call; unless silent, the user is asked and the call is made once more.
        /// A problem already queued for the host (a call to the session's https site) is asked
        /// about first.
        /// </summary>
        internal static ResultType Call<ResultType>(IProxiableWebService service, ProxyConfig proxyConfig,
            ICertificateValidator certValidator, string url, bool silent, Generator<ResultType> call)
        {
            IWebProxy oldProxy = proxyConfig != null ? service.SetupProxy(proxyConfig) : null;
            try
            {
                try
                {
                    if (!silent) certValidator.ValidateCertificate(url);
                    return call();
                }
                catch (WebException e) when (e.Status == WebExceptionStatus.TrustFailure && !silent)
                {
                    certValidator.ValidateCertificate(url);
                    return call();
                }
            }
            finally
            {
                if (proxyConfig != null)
                    service.SetProxy(oldProxy);
            }
        }
    }
}
