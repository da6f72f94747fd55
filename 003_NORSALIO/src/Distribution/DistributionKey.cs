/*
 * Identifies a distribution by its server plus one of two descriptors: an item id string for a new
 * distribution, or a user id and distribution id for a created one. The descriptor classes are
 * private and nested, so keys are made through the factories or the string constructor. A key of
 * one kind never equals a key of the other, because each descriptor's Equals requires the other
 * object to be its own type.
 */
using System;
using NORSALIO.WS;
using NORSALIO.WS.Login;

namespace NORSALIO.Distribution
{
    [Serializable]
    public partial class DistributionKey : IDistributionKey
    {
        [Serializable]
        private class CreatedDistDescriptor : IDistributionDescriptor
        {
            private int userId;
            private int distId;

            public CreatedDistDescriptor(int userId, int distId)
            {
                this.userId = userId;
                this.distId = distId;
            }

            public int UserId
            {
                get { return userId; }
            }

            public override int GetHashCode()
            {
                // For example, userId 3 and distId 10 give 3 + 29 * 10 = 293.
                return userId + 29 * distId;
            }

            public override bool Equals(object obj)
            {
                if (this == obj) return true;
                CreatedDistDescriptor other = obj as CreatedDistDescriptor;
                if (other == null) return false;
                return userId == other.userId && distId == other.distId;
            }

            public override String ToString()
            {
                return string.Format("{0} - userId={1}, distId={2}", "Update", userId, distId);
            }
        }

        [Serializable]
        private class NewDistDescriptor : IDistributionDescriptor
        {
            private string itemId;

            public NewDistDescriptor(string itemId)
            {
                this.itemId = itemId;
            }

            public override int GetHashCode()
            {
                return itemId.GetHashCode();
            }

            public override bool Equals(object obj)
            {
                if (this == obj) return true;
                NewDistDescriptor other = obj as NewDistDescriptor;
                if (other == null) return false;
                // Uses string equality, so item ids must match exactly, case included.
                return itemId.Equals(other.itemId);
            }

            public override String ToString()
            {
                return string.Format("{0} - itemId={1}", "New", itemId);
            }
        }

        private IServerKey server;
        private IDistributionDescriptor descriptor;

        public static DistributionKey ForCreatedDistr(IServerKey server, int userId, int distrId)
        {
            return new DistributionKey(server, userId, distrId);
        }

        public static DistributionKey ForNewDistr(IServerKey server, string itemId)
        {
            return new DistributionKey(server, itemId);
        }

        private DistributionKey(IServerKey server, int userId, int distId)
        {
            this.server = server;
            descriptor = new CreatedDistDescriptor(userId, distId);
        }

        /// <summary>
        /// Builds the same kind of key as ForNewDistr.
        /// </summary>
        public DistributionKey(IServerKey server, string itemId)
        {
            this.server = server;
            this.descriptor = new NewDistDescriptor(itemId);
        }

        public IServerKey Server
        {
            get { return server; }
        }

        /// <summary>
        /// The owner of a created distribution; a new one has no user yet.
        /// </summary>
        public Account Account
        {
            get
            {
                CreatedDistDescriptor created = descriptor as CreatedDistDescriptor;
                // A new Account is built from the server and user id on each read.
                return created == null ? Account.Unknown : new Account(server, created.UserId);
            }
        }

        public void Accept(IDistributionKeyVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            DistributionKey that = obj as DistributionKey;
            if (that == null) return false;
            // Both the server and the descriptor must match. The descriptor test also requires
            // both keys to be of the same kind.
            return server.Equals(that.server) && descriptor.Equals(that.descriptor);
        }

        public override int GetHashCode()
        {
            // For example, a server hash of 7 and descriptor hash 293 give 7 + 31 * 293 = 9090.
            return server.GetHashCode() + 31 * descriptor.GetHashCode();
        }

        public override String ToString()
        {
            return string.Format("server=[{0}], descriptor=[{1}]", 
                server.ToString(), descriptor.ToString());
        }
    }
}
