using NORSALIO;
using NORSALIO.Config;

namespace NORSALIO.WS.Services
{
    /// <summary>
    /// Registry of ITicketService
    /// </summary>
    public interface ITicketServiceRegistry
    {
        /// <summary>
        /// Services are looked up by ticket server URL.
        /// </summary>
        ITicketService GetTicketService( string ticketServerUrl );
    }
}
