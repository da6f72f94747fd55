/*
 * Subscribes to configuration updates in the constructor, and whenever a change set contains the
 * ProxyConfig key, applies the new proxy settings to every service in the shared dictionary.
 * Dispose must be called to unsubscribe; until then the model holds a reference to the updater and
 * its dictionary.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Config;

namespace NORSALIO.WS.Services
{
	/// <summary>
	/// Applies a changed proxy configuration to every service of the given map.
	/// </summary>
	public class ServiceProxyUpdater<ServiceType> : IDisposable
		where ServiceType : IProxiableWebService
	{
		private IDictionary<string, ServiceType> services;
		private IConfigurationModel model;

		public ServiceProxyUpdater(IDictionary<string, ServiceType> services, IConfigurationModel model)
		{
			this.services = services;
			this.model = model;
			model.OnConfigurationUpdated += OnConfigurationUpdated;
		}

		private void OnConfigurationUpdated(IConfigurationModel changedModel, Dictionary<string, Pair<object, object>> changes)
		{
			if (!changes.ContainsKey("ProxyConfig")) return;
			// Locks the dictionary object itself, matching owners such as FTHServiceRegistry, so
			// no entry is added mid-loop.
			lock (services)
			{
				foreach (ServiceType service in services.Values)
				{
					service.SetupProxy(changedModel.ProxyConfig);
				}
			}
		}

		public void Dispose()
		{
			model.OnConfigurationUpdated -= OnConfigurationUpdated;
		}
	}
}
