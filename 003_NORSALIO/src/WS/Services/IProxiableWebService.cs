using System.Net;
using NORSALIO.Config;

namespace NORSALIO.WS.Services
{
    /// <summary>
    /// Summary description for IFTHService.
    /// </summary>
    public interface IProxiableWebService
    {
        /// <summary>
        /// Setups inner web service to work through proxy.
        /// </summary>
        /// <param name="config">proxy configuration</param>
        /// <returns>proxy object created based on the configuration or null if no proxy was configured</returns>
        IWebProxy SetupProxy(
            ProxyConfig config
            );

        /// <summary>
        /// Sets a new proxy.
        /// </summary>
        /// <param name="proxy">new proxy</param>
        void SetProxy(
            IWebProxy proxy
            );
    }
}
