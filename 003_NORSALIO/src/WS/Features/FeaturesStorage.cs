/*
 * Keeps an in-memory map from server key to ServerFeatures and locks the map itself so that
 * concurrent callers can add and read. Writes first map the key through cpRegistry.GetActualServer
 * and store under the result. Reads use the key exactly as given.
 */
using System.Collections.Generic;

namespace NORSALIO.WS.Features
{
    public class FeaturesStorage : IFeaturesStorage
    {
        private Dictionary<IServerKey, ServerFeatures> cache = new Dictionary<IServerKey, ServerFeatures>();
        private ICPRegistry cpRegistry;

        public FeaturesStorage(ICPRegistry cpRegistry)
        {
            this.cpRegistry = cpRegistry;
        }

        public void AddOrModify(IServerKey aKey, ServerFeatures features)
        {
            IServerKey key = cpRegistry.GetActualServer(aKey);
            lock (cache)
            {
                if (cache.ContainsKey(key))
                    cache[key] = features;
                else
                    cache.Add(key, features);
            }
        }

        /// <summary>
        /// A server with no stored features gets an empty set with this feature disabled.
        /// </summary>
        public void FeatureDisabled(IServerKey key, ServerFeature feature)
        {
            ServerFeatures features = GetFeaturesForServer(cpRegistry.GetActualServer(key)) ?? ServerFeatures.Empty();
            // When features are already stored, this changes that same cached object in place, and
            // AddOrModify then stores it again under the resolved key.
            features.DisableFeature(feature);
            AddOrModify(key, features);
        }

        public ServerFeatures GetFeaturesForServer(IServerKey key)
        {
            lock (cache)
            {
                if (cache.ContainsKey(key))
                    return cache[key];
                return null;
            }
        }
    }
}
