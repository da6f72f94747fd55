/*
 * Caches one ticket web-service client per ticket server url, creates it on the first request, and
 * reapplies the configured proxy and default credentials on each lookup.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Principal;
using System.Web.Services.Protocols;
using NORSALIO.Config;
using NORSALIO.Ticket;

namespace NORSALIO.WS.Services
{
	public class TicketServiceRegistry: ITicketServiceRegistry, IDisposable
	{
		private Dictionary<string, ITicketService> services = new Dictionary<string, ITicketService>();
		private ServiceProxyUpdater< ITicketService > proxyUpdater;
		private IConfigurationModel model;


		public TicketServiceRegistry(IConfigurationModel model)
		{
			this.model = model;
			// The updater receives the same services dictionary instance, so clients added later
			// are in it too.
			proxyUpdater = new ServiceProxyUpdater<ITicketService>(services, model);
		}

		public ITicketService GetTicketService(string ticketServerUrl)
		{			
			return GetOrCreateService(ticketServerUrl);
		}

		private ITicketService GetOrCreateService(string ticketServerUrl)
		{
			Debug.Assert(ticketServerUrl != null);

			// Locks the registry so concurrent lookups for a new url create and add only one
			// client; Dictionary.Add would otherwise throw on a duplicate.
			lock (this)
			{
				ITicketService ts;
				if (services.ContainsKey(ticketServerUrl))
				{
					ts = services[ticketServerUrl];
				}
				else
				{
					ts = new TicketService();
					ts.Url = WsUrlUtils.GetTicketWsUrl(ticketServerUrl);
					services.Add(ticketServerUrl, ts);
				}

				ts.SetupProxy(model.ProxyConfig);

				ts.UseDefaultCredentials = true;
				return ts;
			}
		}

		public void Dispose()
		{
			proxyUpdater.Dispose();
		}
	}
}
