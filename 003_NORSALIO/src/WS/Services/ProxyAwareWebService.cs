/*
 * Wraps an HttpWebClientProtocol and replaces its Proxy property in one of three ways: the system
 * proxy, no proxy, or an explicit address and port with credentials.
 */
using System.Net;
using System.Web.Services.Protocols;
using NORSALIO.Config;

namespace NORSALIO.WS.Services {
    /// <summary>
    /// Applies proxy settings to a web-service proxy.
    /// </summary>
    public class ProxyAwareWebService : IProxyAware {
        private readonly HttpWebClientProtocol service;

        public ProxyAwareWebService(HttpWebClientProtocol service) {
            this.service = service;
        }

        public void UseDefaultProxy() {
            service.Proxy = WebRequest.GetSystemWebProxy();
        }

        public void UseDirectConnection() {
            // A WebProxy with no address sends requests directly, overriding any system proxy.
            service.Proxy = new WebProxy();
        }

        public void SetProxyParams(string address, int port, string username, string password) {
            // Credentials are attached even when the username and password are null or empty.
            WebProxy proxy = new WebProxy(address, port);
            proxy.Credentials = new NetworkCredential(username, password);
            service.Proxy = proxy;
        }
    }
}
