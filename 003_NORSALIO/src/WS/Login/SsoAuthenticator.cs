/*
 * Logs in by single sign-on in two steps: GetTicket asks the ticket service at the configured URL
 * for a ticket, then Login checks it, records it in the URL registry under that ticket server and
 * opens a session with it on the ticket's site. Both remote calls go through
 * PasswordAuthenticator.Call with the same proxy settings, certificate validator and silent flag.
 */
using System;
using NORSALIO.Config;
using NORSALIO.Ticket;
using NORSALIO.WS.Exceptions;
using NORSALIO.WS.Services;
using NORSALIO.WS.SSL;

namespace NORSALIO.WS.Login
{
    /// <summary>
    /// Single sign-on: gets a ticket for the Windows user from the ticket server, then opens a
    /// session with it on the server the ticket names.
    /// </summary>
    public class SsoAuthenticator : IAuthenticator
    {
        private string ticketServerUrl;
        private ProxyConfig proxyConfig;
        private IFTHServiceRegistry serviceRegistry;
        private ITicketServiceRegistry ticketServiceRegistry;
        private ICertificateValidator certValidator;
        private IThruServerUrlRegistry urlRegistry;
        private int clientAppId;

        public SsoAuthenticator(string ticketServerUrl, ProxyConfig proxyConfig, IFTHServiceRegistry serviceRegistry,
            ITicketServiceRegistry ticketServiceRegistry, ICertificateValidator certValidator,
            IThruServerUrlRegistry urlRegistry, int clientAppId)
        {
            this.ticketServerUrl = ticketServerUrl;
            this.proxyConfig = proxyConfig;
            this.serviceRegistry = serviceRegistry;
            this.ticketServiceRegistry = ticketServiceRegistry;
            this.certValidator = certValidator;
            this.urlRegistry = urlRegistry;
            this.clientAppId = clientAppId;
        }

        public NORSALIOSessionData Login(bool silent)
        {
            NORSALIOTicketData ticket = GetTicket(silent);
            // An empty ticket string or site URL is rejected like a null ticket, before anything
            // is recorded or any session call is made.
            if (ticket == null || String.IsNullOrEmpty(ticket.Ticket) || String.IsNullOrEmpty(ticket.SiteUrl))
                throw new InvalidTicketException();
            // The ticket is recorded before the session is opened, so it stays stored even if the
            // open below fails.
            urlRegistry.UpdateTicketForServer(ticketServerUrl, ticket);

            string url = WsUrlUtils.GetWsUrl(ticket.SiteUrl);
            // The second argument is true only when no proxy config was given.
            IFTHService service = serviceRegistry.GetService(url, proxyConfig == null);
            NORSALIOSessionData data = PasswordAuthenticator.Call(service, proxyConfig, certValidator, url, silent,
                delegate { return service.OpenWithTicket(ticket.Ticket, clientAppId); });
            AuthenticatorUtils.CheckSessionDataValid(data);
            return data;
        }

        private NORSALIOTicketData GetTicket(bool silent)
        {
            ITicketService ticketService = ticketServiceRegistry.GetTicketService(ticketServerUrl);
            try
            {
                return PasswordAuthenticator.Call(ticketService, proxyConfig, certValidator, ticketService.Url, silent,
                    ticketService.GetTicket);
            }
            catch (Exception e)
            {
                // Every failure while fetching the ticket, including one thrown by Call itself,
                // reaches the caller as TicketServerException.
                throw new TicketServerException(e);
            }
        }
    }
}
