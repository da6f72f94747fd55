using System;
using System.Collections.Generic;
using NORSALIO.WS.Login;

namespace NORSALIO.TransferManager.Distribution.Cache
{
    /// <summary>
    /// Describes a cache that contains distributions.
    /// </summary>
    public interface IDistributionCache<Distribution>
        where Distribution : NORSALIO.Distribution.IDistribution
    {
        /// <summary>
        /// Owner of the distributions that this cache contains.
        /// </summary>
        Account Owner { get; }

        /// <summary>
        /// Returns distribution that corresponds the specified key.
        /// </summary>
        /// <param name="key">Key to search by.</param>
        /// <returns>found distribution or null.</returns>
        Distribution GetDistribution(NORSALIO.Distribution.IDistributionKey key);
        /// <summary>
        /// Returns true of the cache doesn't contain distributions,
        /// false otherwise.
        /// </summary>
        bool IsEmpty { get; }

        /// <summary>
        /// A collection of distributions that this cache contains.
        /// </summary>
        IList<Distribution> Distributions { get; }

        /// <summary>
        /// The event is fired when distributions are added to the cache.
        /// </summary>
        event Action<IList<Distribution>> DistributionsAdded;

        /// <summary>
        /// The event is fired when distributions are removed from the cache.
        /// </summary>
        event Action<IList<Distribution>> DistributionsRemoved;

        /// <summary>
        /// The event is fired when distributions are updated in the cache.
        /// </summary>
        event Action<IList<Distribution>> DistributionsUpdated;

        /// <summary>
        /// Fired when an operation on a distribution fails.
        /// </summary>
        event Action<NORSALIO.Distribution.DistributionErrorArgs<Distribution>> DistributionError;
    }
}
