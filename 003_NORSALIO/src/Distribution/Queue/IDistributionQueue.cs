using System;
using System.Collections.Generic;

namespace NORSALIO.Distribution.Queue
{
    /// <summary>
    /// Queue of distributions waiting for processing; Dispose releases (or saves) it.
    /// </summary>
    public interface IDistributionQueue : IEnumerable<IDistribution>, IDisposable
    {
        IDistribution Peek(DistributionStatus status);
        void Dequeue(IDistribution distribution);
        void Enqueue(IDistribution distribution);
        IList<IDistribution> FindAll(DistributionStatus status);
        IList<IDistribution> FindAll(Predicate<IDistribution> predicate);
        IDistribution Find(DistributionKey key);
        int Count { get; }
    }
}
