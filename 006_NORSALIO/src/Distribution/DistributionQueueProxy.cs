/*
 * Presents the distribution queue while deciding lazily where it lives. The first use of any
 * member looks up the remote queue by name and probes it with a Peek. If the probe throws
 * anything, a local DistributionQueueLoader built from the user data and file name is used
 * instead. The choice is cached in the queue field for the proxy's lifetime, and every member
 * delegates to it.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Platform;
using NORSALIO.Common.Remoting;
using NORSALIO.Distribution.Queue;
using System.Runtime.Remoting;

namespace NORSALIO.Distribution
{
    public class DistributionQueueProxy : IDistributionQueue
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
                // The queue is resolved once, so a remote queue that fails later is not replaced
                // by the local loader.
                if (queue == null)
                {
                    GetQueue();
                }
                return queue;
            }
        }

        private void GetQueue()
        {
            queue = locator.GetObject<IDistributionQueue>(remoteName);
            try
            {
                // The result is ignored; the call only proves that the remote end answers.
                queue.Peek(DistributionStatus.PENDING);
            }
            catch (Exception)
            {
                queue = new DistributionQueueLoader(userData, filename);
            }
        }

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

        public IList<IDistribution> FindAll(Predicate<IDistribution> predicate)
        {
            return Queue.FindAll(predicate);
        }

        public int Count
        {
            get
            {
                return Queue.Count;
            }
        }

        public IDistribution Find(DistributionKey key)
        {
            return Queue.Find(key);
        }

        public IEnumerator<IDistribution> GetEnumerator()
        {
            return Queue.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return Queue.GetEnumerator();
        }

        public void Dispose()
        {
            // Like every other member, Dispose resolves the queue first if nothing has used it
            // yet, so it may run the remote probe.
            Queue.Dispose();
        }
    }
}
