/*
 * Remembers the latest ticket received from each ticket server, keyed by its exact URL, and uses
 * it to resolve SSO keys. All three methods lock the instance, so updates and lookups from
 * different threads do not interleave.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Ticket;
using NORSALIO.Common.Utils;

namespace NORSALIO.WS
{
    public class ThruServerUrlRegistry : IThruServerUrlRegistry
    {
        private Dictionary<string, NORSALIOTicketData> tickets = new Dictionary<string,NORSALIOTicketData>();

        public void UpdateTicketForServer(string serverUrl, NORSALIOTicketData ticket)
        {
            lock (this)
            {
                // A newer ticket for the same server replaces the older one.
                if (!tickets.ContainsKey(serverUrl))
                    tickets.Add(serverUrl, ticket);
                else
                    tickets[serverUrl] = ticket;
            }
        }

        public string GetUrlForTicketServer(SsoServerKey server)
        {
            lock (this)
            {
                // An unknown ticket server yields String.Empty, not null.
                if (!tickets.ContainsKey(server.TicketServerUrl))
                    return String.Empty;
                return tickets[server.TicketServerUrl].SiteUrl;
            }
        }

        public SsoServerKey GetActualTicketServer(SsoServerKey server)
        {
            lock (this)
            {
                // Builds a key bound to the stored ticket's site URL. Without a stored ticket, the
                // given key is returned unchanged.
                if (tickets.ContainsKey(server.TicketServerUrl))
                    return SsoServerKey.FromTicket(server.TicketServerUrl, tickets[server.TicketServerUrl]);
                return server;
            }
        }

    }
}
