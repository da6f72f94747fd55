/*
 * Forwards every queue operation to a queue chosen on first use. The first member access asks the
 * locator for the remote queue and probes it with Peek(Open). If the probe throws, a
 * DistributionQueueLoader built from the user data and file name is used instead. The chosen queue
 * is kept for the proxy's lifetime and is never probed again.
 */
using System.Collections.Generic;
using System.Runtime.Remoting;
using NORSALIO.Common.Remoting;
using NORSALIO.Distribution.Queue;
using NORSALIO.Platform;

namespace NORSALIO.Distribution
{
	public class DistributionQueueProxy : NORSALIO.Distribution.Queue.IDistributionQueue
    {
        private IDistributionQueue queue;
        private string remoteName;
        private IRemoteObjectLocator locator;
        private IUserData userData;
        private string filename;

        public DistributionQueueProxy(string remoteName, IRemoteObjectLocator locator, IUserData userData, string filename)
        {
            this.remoteName = remoteName;
            this.locator = locator;
            this.userData = userData;
            this.filename = filename;
        }

        private IDistributionQueue Queue
        {
            get
            {
                // Resolution is lazy, so constructing the proxy contacts nothing; the remote
                // lookup happens on the first member call.
                if (queue == null)
                {
                    GetQueue();
                }
                return queue;
            }
        }

        private void GetQueue()
        {
            // A throw from the locator itself is outside the try and reaches the caller, leaving
            // queue unset so the next access tries again.
            queue = locator.GetObject<IDistributionQueue>(remoteName);
            try
            {
                queue.Peek(DistributionStatus.Open);
            }
            catch (System.Exception)
            {
                // Any failure of the probe, a socket failure too, triggers the fallback, so no
                // dead remote proxy is kept.
                queue = new DistributionQueueLoader(userData, filename);
            }
        }

        #region IDistributionQueue Members

        public IDistribution Peek(DistributionStatus status)
        {
            return Queue.Peek(status);
        }

        public void Dequeue(IDistribution distribution)
        {
            Queue.Dequeue(distribution);
        }

        public void Enqueue(IDistribution distribution)
        {
            Queue.Enqueue(distribution);
        }

        public IList<IDistribution> FindAll(DistributionStatus status)
        {
            return Queue.FindAll(status);
        }

        public IList<IDistribution> FindAll(System.Predicate<IDistribution> predicate)
        {
            return Queue.FindAll(predicate);
        }

        public int Count
        {
            get { return Queue.Count; }
        }

        public IDistribution Find(DistributionKey key)
        {
            return Queue.Find(key);
        }

        #endregion

        #region IEnumerable<IDistribution> Members

        public IEnumerator<IDistribution> GetEnumerator()
        {
            return Queue.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return Queue.GetEnumerator();
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Dispose also goes through Queue, so disposing an unused proxy first resolves and
            // probes a queue just to dispose it.
            Queue.Dispose();
        }

        #endregion
    }
}
