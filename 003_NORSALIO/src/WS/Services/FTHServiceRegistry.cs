/*
 * Keeps one NORSALIOService proxy per service URL in a dictionary that it shares with a
 * ServiceProxyUpdater, which pushes proxy settings to those entries when the configuration
 * changes. GetService creates a missing entry under a lock on that same dictionary, which is also
 * what the updater locks, so a new entry and a configuration update never interleave. Dispose only
 * detaches the updater from configuration events.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using NORSALIO.Config;

namespace NORSALIO.WS.Services
{
	/// <summary>
	/// One web-service proxy per web-service URL.
	/// </summary>
	public class FTHServiceRegistry: IFTHServiceRegistry, IDisposable
	{
		private Dictionary<string, IFTHService> services = new Dictionary<string, IFTHService>();
		private ServiceProxyUpdater<IFTHService> proxyUpdater;
		private IConfigurationModel model;

		public FTHServiceRegistry(IConfigurationModel model)
		{
			this.model = model;
			proxyUpdater = new ServiceProxyUpdater<IFTHService>(services, model);
		}

		/// <summary>
		/// serverUrl is the web-service URL itself (see WsUrlUtils.GetWsUrl).
		/// </summary>
		public IFTHService GetService(string serverUrl, bool applyDefaultProxyConfig)
		{
			Debug.Assert(serverUrl != null);

			lock (services)
			{
				IFTHService service;
				if (!services.TryGetValue(serverUrl, out service))
				{
					NORSALIOService proxy = new NORSALIOService();
					proxy.Url = serverUrl;
					service = proxy;
					services.Add(serverUrl, service);
				}
				// Runs on every call with the flag set, cached proxies included; a false flag
				// leaves an entry's current proxy as it is.
				if (applyDefaultProxyConfig)
				{
					service.SetupProxy(model.ProxyConfig);
				}
				return service;
			}
		}

		public void Dispose()
		{
			proxyUpdater.Dispose();
		}
	}
}
