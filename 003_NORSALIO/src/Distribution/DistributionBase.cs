/*
 * Shared base for queued distributions. It keeps a status (PENDING at first) and the last error,
 * raises StatusChanged when Status is assigned, and bases equality and hashing on the Key each
 * subclass supplies.
 */
using System;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Platform;

namespace NORSALIO.Distribution
{
    [Serializable]
    public abstract class DistributionBase : IDistribution
    {
        private Exception error = null;
        protected DistributionStatus status = DistributionStatus.PENDING;

        /// <summary>
        /// Not serialized, so subscribers are not written out with the queue. A deserialized
        /// distribution starts with no subscribers.
        /// </summary>
        [NonSerialized]
        private Action<DistributionBase> statusChanged;

        public abstract DistributionKey Key { get; }
        public abstract string NotEmptySubject { get; }

        public abstract void Accept(IDistributionVisitor visitor);

        public DistributionStatus Status
        {
            get { return status; }
            set
            {
                // The handlers run inside the lock on this object, after the new status is stored.
                lock (this)
                {
                    status = value;
                    Fire.Event<DistributionBase, DistributionBase>(statusChanged, this);
                }
            }
        }

        public System.Exception Error
        {
            get { return error; }
            set
            {
                error = value;
                // Writes the field directly, so setting Error moves the status to ERROR without
                // raising StatusChanged.
                status = DistributionStatus.ERROR;
            }
        }

        public override int GetHashCode()
        {
            return Key.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            // obj must be of this object's runtime type or a subtype; after that, only the keys
            // decide.
            if (!GetType().IsInstanceOfType(obj)) return false;
            DistributionBase that = (DistributionBase) obj;
            return Key.Equals(that.Key);
        }

        public event Action<DistributionBase> StatusChanged
        {
            add { statusChanged += value; }
            remove {statusChanged -= value;}
        }
    }
}
