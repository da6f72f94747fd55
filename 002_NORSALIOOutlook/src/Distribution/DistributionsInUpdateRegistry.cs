/*
 * Tracks which distributions are being updated, keyed by DistributionKey. Whenever an update is
 * reported to start or finish, it raises StartUpdating or UpdateComplete through the invoker. A
 * key is in the set between UpdateStarted and UpdateFinished, and repeated starts keep a single
 * entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Distribution;
using log4net;

namespace NORSALIO.Outlook.Distribution
{
    public class DistributionsInUpdateRegistry : IDistributionsInUpdateRegistry
    {
        
        private ISynchronizeInvoke invoker;
        /// <summary>
        /// Used as a set: each key maps to itself, and only membership is ever queried.
        /// </summary>
        private Dictionary<DistributionKey, DistributionKey> inUpdate = new Dictionary<DistributionKey, DistributionKey>();

        public DistributionsInUpdateRegistry(ISynchronizeInvoke invoker)
        {
            this.invoker = invoker;
        }

        public bool IsUpdating(DistributionKey key)
        {
            return inUpdate.ContainsKey(key);
        }

        public void UpdateStarted(DistributionKey key)
        {
            if (!inUpdate.ContainsKey(key))
                inUpdate.Add(key, key);

            // The event fires even when the key was already marked as updating.
            Fire.Using(invoker).Event(StartUpdating, key);
        }

        public void UpdateFinished(DistributionKey key)
        {
            if (inUpdate.ContainsKey(key))
                inUpdate.Remove(key);

            // UpdateComplete fires even for a key that was never started.
            Fire.Using(invoker).Event(UpdateComplete, key);
        }

        public event Action<DistributionKey> StartUpdating;

        public event Action<DistributionKey> UpdateComplete;
    }
}
