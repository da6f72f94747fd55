/*
 * Server key for single sign-on, pairing a ticket server URL with a server URL taken from a ticket
 * or a session. Identity is the ticket server URL alone: Equals and GetHashCode ignore the second
 * URL, so a key can bind it later without changing its place in a dictionary. CheckServerChanged
 * binds an unbound key on first use. After that, it throws ServerChangedException when a session
 * reports a different server.
 */
using System;
using NORSALIO.Common.Utils;
using NORSALIO.Common;
using NORSALIO.Ticket;

namespace NORSALIO.WS
{
    [Serializable]
    public class SsoServerKey : IServerKey
    {
        private string ticketServerUrl;

        private string thruServerUrl;

        /// <summary>
        /// The parameterless constructor leaves both URLs null.
        /// </summary>
        [Obsolete("For serialization only")]
        public SsoServerKey() { }

        private SsoServerKey(string ticketServerUrl, string thruServerUrl)
        {
            this.ticketServerUrl = ticketServerUrl;
            this.thruServerUrl = thruServerUrl;
        }

        public static SsoServerKey FromTicketServerUrl(string ticketServerUrl)
        {
            return new SsoServerKey(CorrectUrl(ticketServerUrl), null);
        }

        public static SsoServerKey FromTicket(string ticketServerUrl, NORSALIOTicketData ticket)
        {
            return new SsoServerKey(CorrectUrl(ticketServerUrl), ticket.SiteUrl);
        }

        /// <summary>
        /// Null or empty input is replaced by a bare http scheme string before With.Schema is
        /// applied.
        /// </summary>
        private static string CorrectUrl(string ticketServerUrl)
        {
            if (CollectionUtils.Is.NullOrEmpty(ticketServerUrl))
            {
                ticketServerUrl = "http://";
            }
            return With.Schema(ticketServerUrl, "http://");
        }

        /// <summary>
        /// Stores both URLs exactly as given, without CorrectUrl.
        /// </summary>
        public static SsoServerKey ForTest(string ticketServerUrl, string thruServerUrl)
        {
            return new SsoServerKey(ticketServerUrl, thruServerUrl);
        }

        public string TicketServerUrl
        {
            get { return ticketServerUrl; }
        }

        public void Accept(IServerKeyVisitor visitor)
        {
            System.Diagnostics.Debug.Assert(visitor != null);
            visitor.Visit(this);
        }

        public bool IsDefault
        {
            get
            {
                return false;
            }
        }

        public override int GetHashCode()
        {
            return ticketServerUrl.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            SsoServerKey other = obj as SsoServerKey;
            if (other == null) return false;
            if (!object.Equals(ticketServerUrl, other.ticketServerUrl)) return false;
            return true;
        }

        public string ThruServerUrl
        {
            get
            {
                // An unbound key reports a fixed fallback string, so ToString and IsServerChanged
                // see a value instead of null.
                return thruServerUrl != null ? thruServerUrl : "https://"; 
            }
        }

        public override string ToString()
        {
            return ThruServerUrl;
        }

        /// <summary>
        /// Example: a key made by FromTicketServerUrl has no server URL. The first session
        /// reporting X binds it to X, and a later session reporting Y throws
        /// ServerChangedException(X, Y). The key object itself changes, so every holder of it sees
        /// the binding.
        /// </summary>
        public void CheckServerChanged(NORSALIOSessionData sessionData)
        {
            if (CollectionUtils.Is.NullOrEmpty(thruServerUrl))
            {
                thruServerUrl = sessionData.ThruServerUrl;
            }
            if (!sessionData.ThruServerUrl.Equals(thruServerUrl))
            {
                throw new ServerChangedException(thruServerUrl, sessionData.ThruServerUrl);
            }
        }

        /// <summary>
        /// Compares effective URLs, so two unbound keys do not count as changed, while a non-SSO
        /// key always does.
        /// </summary>
        public bool IsServerChanged(IServerKey server)
        {
            SsoServerKey other = server as SsoServerKey;
            if (other == null) return true;
            return !ThruServerUrl.Equals(other.ThruServerUrl);
        }
    
    }
}
