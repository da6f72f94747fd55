/*
 * Declares a ticket-fetching web service with a settable URL and credential mode.
 */
using NORSALIO;
using NORSALIO.Ticket;
using NORSALIO.Config;

namespace NORSALIO.WS.Services
{
    /// <summary>
    /// Summary description for ITicketService.
    /// </summary>
    public interface ITicketService : IProxiableWebService
    {
        NORSALIOTicketData GetTicket();

        string Url
        {
            get; set;
        }

        /// <summary>
        /// Chooses whether requests use default credentials.
        /// </summary>
        bool UseDefaultCredentials
        {
            get; set;
        }
    }
}
