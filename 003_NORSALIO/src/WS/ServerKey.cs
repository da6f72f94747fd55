/*
 * Server key identified only by a server-name string. Equality, hashing and ToString all use that
 * string, so two keys with the same name are interchangeable as dictionary keys. The public
 * constructor takes the name from the web service URL through WsUrlUtils.GetServerName, while the
 * static factories wrap a raw string as given.
 */
using System;

namespace NORSALIO.WS
{
    [Serializable]
    public class ServerKey : IServerKey
    {
        private string server;

        private ServerKey(string serverName)
        {
            server = serverName;
        }

        public ServerKey(ConnectionParameters cp)
            : this(WsUrlUtils.GetServerName(cp.WebServiceUrl))
        { }

        public static ServerKey DeserializeOld(string server)
        {
            return new ServerKey(server);
        }

        public static ServerKey Test(string server)
        {
            return new ServerKey(server);
        }

        /// <summary>
        /// Builds a new object on each call, but the instances still compare equal because Equals
        /// compares only the name.
        /// </summary>
        public static ServerKey Unknown
        {
            get
            {
                return new ServerKey("https://");
            }
        }

        public bool IsDefault
        {
            get
            {
                return false;
            }
        }

        public override string ToString()
        {
            return server;
        }

        public override int GetHashCode()
        {
            return server.GetHashCode();
        }

        /// <summary>
        /// Only another ServerKey can be equal. An SsoServerKey or DefaultServerKey is never equal
        /// to it, even with the same text.
        /// </summary>
        public override bool Equals(object obj)
        {
            ServerKey other = obj as ServerKey;
            if (other == null) return false;
            return server.Equals(other.server);
        }

        public void Accept(IServerKeyVisitor visitor)
        {
            System.Diagnostics.Debug.Assert(visitor != null);
            visitor.Visit(this);
        }
    }

}
