/*
 * Keeps distributions in an insertion-ordered list and takes a lock on the queue for each
 * operation except enumeration. A loader reads a queue from user data when it is constructed and
 * writes it back on Dispose. Lookups go by status or by key. Dequeue and Contains rely on the
 * distributions' Equals, which for DistributionBase compares keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using NORSALIO.Platform;
using NORSALIO.Common;
using NORSALIO.Common.Serialization;
using NORSALIO.Common.Remoting;

namespace NORSALIO.Distribution.Queue
{
    [Serializable]
    public class DistributionQueue : IDistributionQueue
    {
        private List<IDistribution> distributions = new List<IDistribution>();

        public IDistribution Peek(DistributionStatus status)
        {
            lock (this)
            {
                // Returns the earliest enqueued distribution with that status, or null when there
                // is none.
                return distributions.Find(WithStatus(status));
            }
        }

        public void Dequeue(IDistribution distribution)
        {
            lock (this)
            {
                // Removes only the first equal entry; duplicates stay.
                distributions.Remove(distribution);
            }
        }

        public void Enqueue(IDistribution distribution)
        {
            lock (this)
            {
                // No duplicate check is made, so enqueuing the same distribution twice stores it
                // twice.
                distributions.Add(distribution);
            }
        }

        public bool Contains(IDistribution distribution)
        {
            lock (this)
            {
                return distributions.Contains(distribution);
            }
        }

        public IList<IDistribution> FindAll(DistributionStatus status)
        {
            lock (this)
            {
                // Returns a new list, so later queue changes do not alter it.
                return distributions.FindAll(WithStatus(status));
            }
        }

        public IList<IDistribution> FindAll(Predicate<IDistribution> predicate)
        {
            lock (this)
            {
                return distributions.FindAll(predicate);
            }
        }

        public IDistribution Find(DistributionKey key)
        {
            lock (this)
            {
                return distributions.Find(WithKey(key));
            }
        }

        private static Predicate<IDistribution> WithStatus(DistributionStatus status)
        {
            return delegate(IDistribution distribution) { return distribution.Status == status; } ;
        }

        private static Predicate<IDistribution> WithKey(DistributionKey key)
        {
            return delegate(IDistribution distribution) { return distribution.Key.Equals(key); } ;
        }

        public int Count
        {
            get
            {
                lock (this)
                {
                    return distributions.Count;
                }
            }
        }

        public IEnumerator<IDistribution> GetEnumerator()
        {
            // Runs without the lock. Enqueuing or dequeuing while a caller iterates makes the List
            // enumerator throw InvalidOperationException.
            return distributions.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return distributions.GetEnumerator();
        }

        public void Dispose()
        {
            //nothing to release
        }
    }
    
    public class DistributionQueueLoader : IDistributionQueue
    {
        private readonly DistributionQueue queue;
        private readonly IUserData userData;
        private readonly string filename;

        public DistributionQueueLoader(IUserData userData, string filename)
        {
            this.userData = userData;
            this.filename = filename;
            // Any failure, such as a missing file or unreadable content, falls back to an empty
            // queue. That empty queue replaces the stored file on Dispose.
            try
            {
                using (Stream stream = userData.Read(filename))
                {
                    queue = (DistributionQueue) SerializationConfig.Serializer.Deserialize(stream);
                }
            }
            catch (Exception)
            {
                queue = new DistributionQueue();
            }
        }

        public void Dispose()
        {
            // Writes the whole queue, so changes made since loading are lost unless Dispose runs.
            // Status subscribers are not written because that field is not serialized.
            using (Stream outStream = userData.Write(filename))
            {
                SerializationConfig.Serializer.Serialize(outStream, queue);
            }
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
    }
}
