using NORSALIO.WS;

namespace NORSALIO.WS.Login
{
    /// <summary>
    /// A user of one server: the owner of a cache of sent distributions. Two accounts are equal
    /// when server and user id are; Unknown equals only itself.
    /// </summary>
    [System.Serializable]
    public class Account
    {
        public static readonly Account Unknown = new Account(null, -1);

        private readonly IServerKey server;
        private readonly int userId;

        public Account(IServerKey server, int userId)
        {
            this.server = server;
            this.userId = userId;
        }

        public override bool Equals(object obj)
        {
            Account other = obj as Account;
            return other != null && userId == other.userId && Equals(server, other.server);
        }

        public override int GetHashCode()
        {
            return (server == null ? 0 : server.GetHashCode()) + 31 * userId;
        }
    }
}
