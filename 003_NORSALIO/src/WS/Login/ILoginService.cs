using NORSALIO.Config;
using System.Windows.Forms;

namespace NORSALIO.WS.Login
{
    /// <summary>
    /// Both overloads return the session data created by the service.
    /// </summary>
    public interface ILoginService
    {
        /// <summary>
        /// Logs into a server using specified connection parameters.
        /// </summary>
        /// <param name="cp">the connection parameters</param>
        /// <param name="silent">true - if no login dialog is required, false - otherwise</param>
        /// <returns><code>NORSALIOSessionData</code> returned by the <code>NORSALIOService</code></returns>
        NORSALIOSessionData Login( IConnectionParameters cp, bool silent );

        /// <summary>
        /// Logs into a server using specified connection parameters
        ///  and proxy configuration.
        /// </summary>
        /// <param name="cp">the connection parameters</param>
        /// <param name="proxyConfig">the proxy configuration or null if system proxy will be used</param>
        /// <param name="silent">true - if no login dialog is required, false - otherwise</param>
        /// <returns><code>NORSALIOSessionData</code> returned by the <code>NORSALIOService</code></returns>
        NORSALIOSessionData Login( IConnectionParameters cp, ProxyConfig proxyConfig, bool silent );
    }
}
