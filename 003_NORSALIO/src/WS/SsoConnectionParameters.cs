/*
 * Connection parameters for single sign-on, holding only an SsoServerKey. The ticket server URL
 * comes from that key, and the user name comes from the current Windows identity, so no
 * credentials are stored. Equals and GetHashCode run the ticket server URL through
 * WsUrlUtils.StripLastSlash. ServerChanged and LoginDataChanged compare the raw URLs and treat old
 * parameters of any other kind as a change.
 */
using System;
using System.Security.Principal;
using System.Web.Security;
using NORSALIO.Common;
using NORSALIO.Common.Utils;

namespace NORSALIO.WS
{
    [Serializable]
    public class SsoConnectionParameters : IConnectionParameters
    {
        private SsoServerKey server;

        public string TicketServerUrl
        {
            get
            {
                return server.TicketServerUrl;
            }
        }

        public SsoConnectionParameters(SsoServerKey server)
        {
            this.server = server;
        }

        public static SsoConnectionParameters FromTicketServerUrl(string ticketServerUrl)
        {
            return new SsoConnectionParameters(SsoServerKey.FromTicketServerUrl(ticketServerUrl));
        }

        public static SsoConnectionParameters ForTest(string ticketServerUrl, string thruServerUrl)
        {
            return new SsoConnectionParameters(SsoServerKey.ForTest(ticketServerUrl, thruServerUrl));
        }

        public void Accept(IConnectionParametersVisitor visitor)
        {
            visitor.Visit(this);
        }

        public IServerKey Server
        {
            get { return server; }
        }

        public string UserName
        {
            get { return WindowsIdentity.GetCurrent().Name; }
        }

        public bool LoginDataChanged(IConnectionParameters oldParams)
        {
            return ServerChanged(oldParams);
        }

        public bool ServerChanged(IConnectionParameters oldParams)
        {
            SsoConnectionParameters other = oldParams as SsoConnectionParameters;
            // Switching from another kind of connection parameters always counts as a server
            // change.
            if (other == null) return true;
            return !TicketServerUrl.Equals(other.TicketServerUrl);
        }

        public bool HasEmptyFields()
        {
            return CollectionUtils.Is.NullOrEmpty(TicketServerUrl);
        }

        public override bool Equals(object obj)
        {
            SsoConnectionParameters other = obj as SsoConnectionParameters;
            if (other == null) return false;
            // Both URLs pass through StripLastSlash before comparison, and GetHashCode uses the
            // same form, so equal objects hash alike.
            return WsUrlUtils.StripLastSlash(other.TicketServerUrl).Equals(WsUrlUtils.StripLastSlash(TicketServerUrl));
        }

        public override int GetHashCode()
        {
            // A null URL hashes to 0 instead of throwing.
            return TicketServerUrl == null ? 0 : WsUrlUtils.StripLastSlash(TicketServerUrl).GetHashCode();
        }
    }
}
