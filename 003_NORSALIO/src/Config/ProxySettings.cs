/*
 * Translates a ProxyConfig into one call on an IProxyAware target: use the system default proxy,
 * connect directly, or set explicit proxy parameters.
 */
using NORSALIO.Common;
using NORSALIO.Common.Utils;

namespace NORSALIO.Config {
	public class ProxySettings {

		public static void ApplyTo(IProxyAware proxyAware, ProxyConfig config) {
            switch(config.ServiceConnectionType) {
                case ProxyConfig.ProxyType.DEFAULT_PROXY: {
                    proxyAware.UseDefaultProxy();
                    break;
                }
                case ProxyConfig.ProxyType.DIRECT_CONNECTION: {
                    proxyAware.UseDirectConnection();
                    break;
                }
                case ProxyConfig.ProxyType.CONFIGURED_PROXY: {                    
                    string username, password;
                    // Stored credentials are passed only when authentication is required;
                    // otherwise empty strings go out even if a username and password are saved.
                    if (!config.IsAuthRequired) {
                        username = "";
                        password = "";
                    }
                    else {
                        username = config.Username;
                        password = config.Password;
                    }

                    proxyAware.SetProxyParams(With.Schema(config.Address, "http://"), config.Port, username, password);
                    
                    break;
                }
                default: {
                    // A value outside the three members, e.g. 0, changes nothing on the target;
                    // debug builds also raise an assertion.
                    System.Diagnostics.Debug.Fail("Default alternative cannot be executed");
                    break;
                }
            } 
        }

    }
}
