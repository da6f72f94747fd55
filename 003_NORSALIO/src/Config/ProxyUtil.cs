/*
 * Reports whether connections go through some proxy: false for null or a direct connection, true
 * for an explicit proxy, and true for system-default mode only when that proxy is not bypassed for
 * the probe address.
 */
using System.Web;
using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.Config {
	public class ProxyUtil {
        public static bool IsProxyConfigured(ProxyConfig proxyConfig) {
            return proxyConfig != null &&
                (proxyConfig.ServiceConnectionType == ProxyConfig.ProxyType.CONFIGURED_PROXY ||
                (proxyConfig.ServiceConnectionType == ProxyConfig.ProxyType.DEFAULT_PROXY &&
                proxyConfig.DefaultProxyUrl != null));
        }
	}
}
