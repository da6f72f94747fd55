/*
 * Holds the cached distributions of one account in a dictionary keyed by distribution key and
 * reports each change as a list event. Access to the dictionary and the owner is guarded by
 * locking the dictionary. Events are raised after that lock is released, through
 * CollectionUtils.Fire using the ISynchronizeInvoke given at construction. Invalidate replaces the
 * whole content and sets the owner account, Add, Remove and Update change single entries, and
 * Clean empties the cache. SentDistributionCacheModel fixes the element type to ISentDistribution.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.Distribution;
using NORSALIO.WS.Login;
using CollectionUtils = NORSALIO.Common.CollectionUtils;

namespace NORSALIO.TransferManager.Distribution.Cache
{
    #region DistributionCacheModel<Distribution>
    public class DistributionCacheModel<Distribution>
        : IDistributionCacheModel<Distribution> where Distribution : IDistribution
    {
        /// <summary>
        /// This dictionary is also the lock object that guards both the cache and owner.
        /// </summary>
        private Dictionary<IDistributionKey, Distribution> cache = new Dictionary<IDistributionKey, Distribution>();
        /// <summary>
        /// Add accepts only distributions whose key account equals this value. Until Invalidate
        /// sets an owner, only accounts equal to Account.Unknown are taken.
        /// </summary>
        private Account owner = Account.Unknown;
        private ISynchronizeInvoke invoker;

        public DistributionCacheModel(ISynchronizeInvoke invoker)
        {
            this.invoker = invoker;
        }

        #region DistributionCacheModel<Distribution> Members

        public void Add(Distribution distribution)
        {
            // Distributions of any other account are ignored without an event.
            if (Owner.Equals(distribution.Key.Account))
            {
                bool isNew;
                lock (cache)
                    isNew = CollectionUtils.Map.Add(cache, distribution.Key, distribution);

                if (isNew)
                    FireAdded(CollectionUtils.New.List(distribution));
                else
                    FireUpdated(CollectionUtils.New.List(distribution));
            }
        }

        public void Remove(Distribution distribution)
        {
            Distribution removed;
            lock (cache)
            {
                // The cached instance is read before removal so the event carries the object views
                // already hold; nothing is raised when the key was absent.
                removed = CollectionUtils.Map.Get(cache, distribution.Key);
                CollectionUtils.Map.Remove(cache, distribution.Key);
            }
            if (removed != null)
                FireRemoved(CollectionUtils.New.List(removed));
        }

        public void Update(Distribution distribution)
        {
            bool isUpdated;
            lock (cache)
                isUpdated = CollectionUtils.Map.Update(cache, distribution.Key, distribution);
            if (isUpdated)
                FireUpdated(CollectionUtils.New.List(distribution));
        }

        public Account Owner
        {
            get
            {
#pragma warning disable 420
                lock (cache)
                    return owner;
#pragma warning restore 420
            }
        }

        public Distribution GetDistribution(IDistributionKey key)
        {
            NORSALIOAssert.NotNull(key, "key");

#pragma warning disable 420
            lock (cache)
                return CollectionUtils.Map.Get(cache, key);
#pragma warning restore 420
        }

        /// <summary>
        /// The code takes diff.First as added and diff.Second as removed. Updated is every entry of
        /// the new list that is not in added. The dictionary is then rebuilt from the new list, so
        /// each key must appear once, because Dictionary.Add throws on a duplicate.
        /// </summary>
        public void Invalidate(Account account, List<Distribution> distributions)
        {
            List<Distribution> added;
            List<Distribution> removed;
            List<Distribution> updated;

#pragma warning disable 420
            lock (cache)
            {
                CollectionUtils.Pair<List<Distribution>, List<Distribution>> diff =
                    CollectionUtils.Find.Difference((IEnumerable<Distribution>)cache.Values, (IEnumerable<Distribution>)distributions);

                added = diff.First;
                removed = diff.Second;
                updated = CollectionUtils.Find.Subtract(distributions, added);

                cache.Clear();
                foreach (Distribution distribution in distributions)
                    cache.Add(distribution.Key, distribution);
                
                // Owner changes in the same locked step as the content, so no reader sees the new
                // entries with the old owner.
                owner = account;
            }
#pragma warning restore 420

            // Events go out after the lock is released, in the order removed, added, updated, and
            // an empty list raises nothing.
            if (!CollectionUtils.Is.NullOrEmpty(removed))
                FireRemoved(removed);

            if (!CollectionUtils.Is.NullOrEmpty(added))
                FireAdded(added);

            if (!CollectionUtils.Is.NullOrEmpty(updated))
                FireUpdated(updated);
        }

        /// <summary>
        /// Reads the snapshot through Distributions, re-entering the same lock, and raises it as
        /// removed; the owner is left unchanged.
        /// </summary>
        public void Clean()
        {
            IList<Distribution> removed;

#pragma warning disable 420
            lock (cache)
            {
                removed = Distributions;
                cache.Clear();
            }
#pragma warning restore 420

            FireRemoved(removed);
        }

        public void Error(DistributionErrorArgs<Distribution> args)
        {
            FireError(args);
        }

        public bool IsEmpty
        {
            get
            {
#pragma warning disable 420
                lock (cache)
                    return cache.Count == 0;
#pragma warning restore 420
            }
        }

        public IList<Distribution> Distributions
        {
            get
            {
#pragma warning disable 420
                lock (cache)
                    return CollectionUtils.New.Values(cache.Values);
#pragma warning restore 420
            }
        }
        #endregion

        #region IDistributionCache<Distribution> Members

        /// <summary>
        /// These are backing delegates. The public accessors below add and remove handlers under
        /// MethodImplOptions.Synchronized, which locks on this instance rather than on the cache.
        /// </summary>
        private event Action<IList<Distribution>> added;

        public event Action<IList<Distribution>> DistributionsAdded
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { added += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { added -= value; }
        }

        private event Action<IList<Distribution>> removed;

        public event Action<IList<Distribution>> DistributionsRemoved
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { removed += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { removed -= value; }
        }

        private event Action<IList<Distribution>> updated;

        public event Action<IList<Distribution>> DistributionsUpdated
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { updated += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { updated -= value; }
        }

        private event Action<DistributionErrorArgs<Distribution>> error;

        public event Action<DistributionErrorArgs<Distribution>> DistributionError
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { error += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { error -= value; }
        }

        /// <summary>
        /// The delegate field is null when nobody has subscribed, and it is passed as it stands to
        /// CollectionUtils.Fire with the invoker.
        /// </summary>
        private void FireAdded(IList<Distribution> distributions)
        {
            CollectionUtils.Fire.Using(invoker).Event(added, distributions);
        }

        private void FireRemoved(IList<Distribution> removed)
        {
            CollectionUtils.Fire.Using(invoker).Event(this.removed, removed);
        }

        private void FireUpdated(IList<Distribution> distributions)
        {
            CollectionUtils.Fire.Using(invoker).Event(updated, distributions);
        }

        private void FireError(DistributionErrorArgs<Distribution> args)
        {
            CollectionUtils.Fire.Using(invoker).Event(this.error, args);
        }

        /// <summary>
        /// Handlers run over a list copied under the lock, so they may change the cache without
        /// disturbing the loop. One CancelEventArgs is shared: setting Cancel stops at once with
        /// false. A null handler or an empty cache gives true.
        /// </summary>
        public bool ForEach(BinaryAction<Distribution, CancelEventArgs> handler)
        {
            CancelEventArgs args = new CancelEventArgs();

            if (handler != null)
            {
                List<Distribution> copy;
#pragma warning disable 420
                lock (this.cache)
                    copy = new List<Distribution>(this.cache.Values);
#pragma warning restore 420

                foreach (Distribution distribution in copy)
                {
                    handler(distribution, args);
                    if (args.Cancel)
                        return false;
                }
            }

            return true;
        }

        #endregion
    }
    #endregion

    #region SentDistributionCacheModel
    /// <summary>
    /// Closes the generic model over ISentDistribution, the element type the controller and the
    /// factory work with.
    /// </summary>
    public class SentDistributionCacheModel : DistributionCacheModel<ISentDistribution>
    {
        public SentDistributionCacheModel(ISynchronizeInvoke invoker) : base(invoker) { }
    }
    #endregion
}
