/*
 * A key made of a server and an item id, both read-only after construction. It takes part in the
 * key visitor pattern and compares by value.
 */
using System;


using NORSALIO.WS;

namespace NORSALIO.Distribution
{
    [Serializable]
    public class NewDistributionKey : IDistributionKey
    {
        private readonly IServerKey server;
        private readonly string itemId;

        public NewDistributionKey(IServerKey server, string itemId)
        {
            this.server = server;
            this.itemId = itemId;
        }

        public void Accept(IDistributionKeyVisitor visitor)
        { visitor.Visit(this); }
        public IServerKey Server
        { get { return server; } }
        public string ItemId
        { get { return itemId; } }

        public override int GetHashCode()
        { return server.GetHashCode() + 29 * itemId.GetHashCode(); }

        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;

            NewDistributionKey other = obj as NewDistributionKey;
            if (other == null)
                return false;
            if (!Object.Equals(server, other.server))
                return false;
            if (!Object.Equals(itemId, other.itemId))
                return false;

            return true;
        }

        public override string ToString()
        {
            return String.Format("New distro: itemId={0}, server={1}", itemId, server);
        }
    }

} // namespace
