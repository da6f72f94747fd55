/*
 * Hands out a service for a server URL, optionally applying default proxy settings.
 */
using NORSALIO.Ticket;

namespace NORSALIO.WS.Services
{
    public interface IFTHServiceRegistry
    {
        IFTHService GetService(
            string serverUrl,
            bool applyDefaultProxyConfig
            );
    }
}
