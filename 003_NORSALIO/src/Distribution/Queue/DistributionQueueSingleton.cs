/*
 * Exposes one process-wide queue through remoting. Startup stores the queue in a static field and
 * registers this type under "DistributionQueue". Every instance forwards each call to that static
 * queue, so Startup must run first or the calls hit a null queue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NORSALIO.Common.Remoting;

namespace NORSALIO.Distribution.Queue
{
    /// <summary>
    /// Deriving from MarshalByRefObject makes remote clients call into this process instead of
    /// receiving a copy.
    /// </summary>
    public class DistributionQueueSingleton : MarshalByRefObject, IDistributionQueue
    {
        private static IDistributionQueue queue;

        public static void Startup(IDistributionQueue distributionQueue)
        {
            queue = distributionQueue;
            RemotingHelper.RegisterService<DistributionQueueSingleton>("DistributionQueue");
        }

        public IDistribution Peek(DistributionStatus status)
        {
            return queue.Peek(status);
        }

        public void Dequeue(IDistribution distribution)
        {
            queue.Dequeue(distribution);
        }

        public void Enqueue(IDistribution distribution)
        {
            queue.Enqueue(distribution);
        }

        public IList<IDistribution> FindAll(DistributionStatus status)
        {
            return queue.FindAll(status);
        }

        public IList<IDistribution> FindAll(Predicate<IDistribution> predicate)
        {
            return queue.FindAll(predicate);
        }

        public int Count
        {
            get { return queue.Count; }
        }

        public IDistribution Find(DistributionKey key)
        {
            return queue.Find(key);
        }

        public IEnumerator<IDistribution> GetEnumerator()
        {
            return queue.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return queue.GetEnumerator();
        }

        public void Dispose()
        {
            // Disposing any instance disposes the shared queue. For a DistributionQueueLoader,
            // that writes the queue to user data.
            queue.Dispose();
        }
    }
}
