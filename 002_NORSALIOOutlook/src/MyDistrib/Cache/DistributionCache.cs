/*
 * Keeps an in-memory dictionary of the default server's distributions, keyed by DistributionKey.
 * It is filled by full updates from the web service and by single reloads, and merged with changes
 * reported by the local modifications registry. Reads and writes of the dictionary go through
 * lock(cache). A removal that cannot take that lock at once waits in toDelete until the next
 * scheduled update drains it. Changes are announced through three events raised via the invoker.
 * Init must run before local changes are seen, and Dispose ends that subscription.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.Distribution;
using NORSALIO.WS;
using NORSALIO.Common.Distribution;
using log4net;

namespace NORSALIO.Outlook.MyDistrib.Cache
{
	/// <summary>
	/// Contains data of all known distributions. Thread-safe.
	/// </summary>
    public class DistributionCache : IDistributionCache, IDistributionCacheUpdate, IDistributionCacheInit, IDistributionCacheInvalidate, IDisposable
    {
        /// <summary>
        /// Carries a flag and the full distribution list. Add passes false, and reloads after a
        /// login change or ServerChangedException pass true.
        /// </summary>
        public event BinaryAction<bool, IList<IDistributionInfo>> DistributionsUpdated;          
        public event Action<IDistributionInfo> DistributionUpdated;
        public event Action<IDistributionInfo> DistributionRemoved;

        private ILog log = LogManager.GetLogger(typeof(DistributionCache));

        private IFTHWebServiceFactory serviceFactory;
        private ICPRegistry cpRegistry;
        private ISynchronizeInvoke invoker;
        
        private ILocalModificationsRegistry localModificationsRegistry;

        /// <summary>
        /// Guarded by locking on the dictionary itself; the Remove path uses Monitor directly on
        /// the same object.
        /// </summary>
        private Dictionary<DistributionKey, MergedDistributionInfo> cache = new Dictionary<DistributionKey, MergedDistributionInfo>();
        /// <summary>
        /// Distributions whose removal found the cache lock busy, guarded by its own lock and
        /// drained by DeleteSheduled.
        /// </summary>
        private List<IDistributionInfo> toDelete = new List<IDistributionInfo>();
        
        /// <summary>
        /// Set once a full update finishes; Reload and Add force a full update first while it is
        /// false.
        /// </summary>
        private bool updateAllCalled = false;
        /// <summary>
        /// Cleared by LoginChanged without reload, so the next Items read triggers a full update.
        /// </summary>
        private bool cacheLoaded = false;
        /// <summary>
        /// Marks a full update in progress, so a nested call returns an empty list instead of
        /// starting another.
        /// </summary>
        private bool updating = false;

        public DistributionCache(IFTHWebServiceFactory serviceFactory, ISynchronizeInvoke invoker, 
			ICPRegistry cpRegistry, ILocalModificationsRegistry localModificationsRegistry)
        {
            this.serviceFactory = serviceFactory;
            this.invoker = invoker;
            this.cpRegistry = cpRegistry;
            this.localModificationsRegistry = localModificationsRegistry;
        }

        public void Init()
        {
            localModificationsRegistry.Init();
            localModificationsRegistry.DistModifiedLocally += new BinaryAction<DistributionKey, ItemInfo>(LocalItemChanged);
        }

        /// <summary>
        /// Ignores keys from other servers and keys not in the cache. A null item resets the entry
        /// to empty local modifications of its original; otherwise the modifications are read from
        /// the item data.
        /// </summary>
        private void LocalItemChanged(DistributionKey key, ItemInfo itemInfo)
        {
            log.DebugFormat("LocalItemChanged\n distro: {0}\n itemId: {1}", key, 
                itemInfo != null ? itemInfo.EntryId : "null");

            if(IsCurrentServer(key.Server))
            {
                MergedDistributionInfo changedInfo = GetInfo(key);
                if(changedInfo != null)
                {
                    changedInfo.SetLocalModifications(itemInfo == null ? 
						LocalModificationsInfo.Empty(changedInfo.Original) 
						: itemInfo.Data.GetLocalModifications(changedInfo.Original));
                    
                    FireDistributionUpdated(changedInfo);
                }
            }
        }

        public bool Empty
        {
            get
            {
                return cache.Count == 0;
            }
        }

        /// <summary>
        /// Fetches one distribution with its folders and files, refreshes its server data and local
        /// modifications, and raises DistributionUpdated. A distribution from a non-default server
        /// is returned unchanged without any server call.
        /// </summary>
        public IDistributionInfo Reload(IDistributionInfo distribution)
        {
            if(!updateAllCalled)
            {
                UpdateAll(true);
            }
            if(IsDistrFromCurrentServer(distribution))
            {
                try
                {
                    log.DebugFormat("Reload distribution\n distro: {0}", distribution);
                    IFTHWebService service = serviceFactory.CreateWebService(distribution.Server);
                    NORSALIODistributionData distData = service.GetDistribution(distribution.Id);
                    MergedDistributionInfo info = GetOrCreateInfo(distData, distribution.Server);
			        LoadAttachments(info.Original);

                    info.SetServerInfo((DistributionInfo) info.Original);
                    localModificationsRegistry.UpdateLocalModifications(info);
                    FireDistributionUpdated(info);

                    return info;		
                }
                catch (System.Web.Services.Protocols.SoapException e)
                {
                    // A distribution the server no longer has is dropped from the cache before the
                    // SOAP exception is rethrown to the caller.
                    if(WSExceptions.ExtractExceptionId(e) == WSExceptions.DISTRIBUTION_NOT_EXISTS)
                    {
                        Remove(distribution);
                    }
                    throw;
                }
			}
            return distribution;
        }

        /// <summary>
        /// Either reloads at once with loginDataChanged true, or only empties the cache and lets
        /// the next Items read reload it.
        /// </summary>
        public void LoginChanged(bool forceReload)
        {
            if(forceReload)
            {
                ReloadDistributionList(true);
            }
            else
            {
                lock(cache)
                {
                    cache.Clear();
                    cacheLoaded = false;
                }
            }
        }

        private void LoadAttachments(IDistributionInfo info)
	    {
            IFTHWebService service = serviceFactory.CreateWebService(info.Server);
		    
            NORSALIOFolderData[] folders = service.GetDistributionFolders(info.Id);
		    NORSALIOFileData[] files = service.GetDistributionFiles(info.Id);
		    // Folders come first, then files. Files are always marked as files whatever
		    // the server says.
		    List<IAttachment> attachments = new List<IAttachment>(folders.Length + files.Length);
		    
		    foreach (NORSALIOFolderData f in folders)
		    {
                attachments.Add(new RemoteAttachment((FileFolderType) f.FolderType, f.Name, f.FolderID));
		    }

		    foreach (NORSALIOFileData f in files)
		    {
                attachments.Add(new RemoteAttachment(FileFolderType.File, f.Name, f.FileID));
		    }
            
            info.Attachments.AsList = attachments;
	    }

        /// <summary>
        /// Always queries the default server key; the actual server used for keys is resolved later
        /// from cpRegistry.
        /// </summary>
        public List<IDistributionInfo> UpdateAll(bool loginDataChanged)
        {
            IFTHWebService service = serviceFactory.CreateWebService(ServerKeys.Default);
            return UpdateAllUsingService(service, loginDataChanged);
        }

        public void ReloadDistributionList(bool loginDataChanged)
        {
            try
            {
                UpdateAll(loginDataChanged);
                FireDistributionsUpdated(loginDataChanged, Distributions);
            }
            catch(ServerChangedException)
            {
                // After the warning, the reload is repeated with loginDataChanged true.
                Show.Warn("THRU Ticket authentication server has been reconfigured\n"+
                    "to work with another THRU server.\n\n"+
                    "Distribution list will now be re-loaded.\n\n"+
                    "Please contact your administrator for more information.");
                ReloadDistributionList(true);
            }
        }

        /// <summary>
        /// The new entry replaces any entry with the same key, and the whole list is then announced
        /// with the flag false.
        /// </summary>
        public void Add(DistributionInfo distInfo)
        {
            log.DebugFormat("Distribution is being added {0}", distInfo);

			if(!updateAllCalled)
			{
				UpdateAll(true);
			}
            if (IsDistrFromCurrentServer(distInfo))
            {
                MergedDistributionInfo info = new MergedDistributionInfo(distInfo);
                UpdateCacheEntry(info);
                FireDistributionsUpdated(false, Distributions);
            }
        }

        /// <summary>
        /// Entries that are not on the default server or not cached are skipped, and each expired
        /// entry raises its own DistributionUpdated.
        /// </summary>
        public void Expire(IList<IDistributionInfo> distributions, UniversalDateTime expTime)
        {
            foreach(IDistributionInfo distribution in distributions)
            {
                if (IsDistrFromCurrentServer(distribution))
                {
                    MergedDistributionInfo info = GetInfo(distribution.Key);
                    if (info != null)
                    {
                        info.Expire(expTime);
                        FireDistributionUpdated(info);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the cache contents with the server's list. Keys the server no longer lists are
        /// removed, entries are created or refreshed for every listed distribution, and locally
        /// modified ones also get attachments and local modifications merged. Returns a snapshot of
        /// all cached values.
        /// </summary>
        private List<IDistributionInfo> UpdateAllUsingService(IFTHWebService service, bool loginDataChanged)
        {
            log.DebugFormat("Full cache update: {0}", updating);
            if (updating) return new List<IDistributionInfo>();;

            try
			{
                updating = true;

				NORSALIODistributionData[] newDistData = service.GetDistributions(0, 0);

                // The same server key is used for the keys compared in RemoveUnneededDistros and
                // for GetOrCreateInfo, so removal and update agree on which entries match.
                IServerKey actualForService = cpRegistry.GetActualServer(service.Server);

                lock (cache)
                {
                    List<DistributionKey> fromServer = new List<DistributionKey>(newDistData.Length);
                    foreach (NORSALIODistributionData distData in newDistData)
                    {
                        fromServer.Add(DistributionKey.ForCreatedDistr(actualForService, distData.UserID, distData.DistributionID));
                    }                
                    RemoveUnneededDistros(fromServer, loginDataChanged);

                    cacheLoaded = true;
                }
                // The cache lock is taken inside the registry lock here, both in GetOrCreateInfo
                // and for the final snapshot.
                lock (localModificationsRegistry)
                {
                    foreach (NORSALIODistributionData distData in newDistData)
                    {
                        MergedDistributionInfo info = GetOrCreateInfo(distData, actualForService);
                        // Only locally modified distributions cost the extra folder and file
                        // requests.
                        if (localModificationsRegistry.IsLocallyModified(info.Key))
                        {
                            LoadAttachments(info.Original);
                            info.SetServerInfo((DistributionInfo) info.Original);
                            localModificationsRegistry.UpdateLocalModifications(info);
                        }
                    }
                    updateAllCalled = true;
                    // The snapshot of cache.Values is taken while holding the cache lock.
                    lock (cache)
                    {
                        return CollectionUtils.CastTo<IDistributionInfo>.From(cache.Values);
                    }

				}
			}
			finally
			{
			    updating = false;
			}
        }

        /// <summary>
        /// An existing entry keeps its object and only gets fresh server data, so holders of that
        /// object see the update. A missing entry is created and inserted.
        /// </summary>
        private MergedDistributionInfo GetOrCreateInfo(NORSALIODistributionData distData, IServerKey server)
        {
            MergedDistributionInfo info = GetInfo(DistributionKey.ForCreatedDistr(server, distData.UserID, distData.DistributionID));
            if (info == null)
            {
                info = new MergedDistributionInfo(server, distData);
                UpdateCacheEntry(info);
            }
            else
            {
                info.SetServerInfo(new DistributionInfo(server, distData));
            }
            return info;
        }

        /// <summary>
        /// The caller must hold the cache lock. Keys are collected first and removed in a second
        /// pass, because removing while enumerating Keys would throw. Example: cached A, B, C and
        /// server list A, C, D remove only B, while D is added afterwards by GetOrCreateInfo.
        /// </summary>
        private void RemoveUnneededDistros(List<DistributionKey> fromServer, bool loginDataChanged)
        {
            List<DistributionKey> deleteKeys = new List<DistributionKey>();
            DistributionKey key;
            foreach (var mergedInfo in cache.Keys)
            {
                key = mergedInfo;
                if (!fromServer.Contains(key))
                {
                    // After a login change, missing entries are dropped without telling the local
                    // modifications registry they were deleted.
                    if (!loginDataChanged)
                    {
                        localModificationsRegistry.DistributionDeleted(cache[key]);
                    }
                    deleteKeys.Add(key);
                }
            }
            foreach(DistributionKey k in deleteKeys)
            {
                key = k;
                cache.Remove(key);
            }
        }

        /// <summary>
        /// Built from Items, so reading it can trigger a full update.
        /// </summary>
        public IList<IDistributionInfo> Distributions
        {
            get
            {
                List<IDistributionInfo> result = new List<IDistributionInfo>();
                CollectionUtils.Copy.To(result).From(Items.Values);

                return result;
            }
        }

        /// <summary>
        /// Triggers a full update when the cache is not loaded and no update is running. Returns a
        /// new dictionary filled under the cache lock, so callers can enumerate it while the cache
        /// changes.
        /// </summary>
        public Dictionary<DistributionKey, MergedDistributionInfo> Items
        {
            get
            {
                if (!cacheLoaded && !updating)
                {
                    UpdateAll(true);
                }

                lock (cache)
                {
                    var result = new Dictionary<DistributionKey, MergedDistributionInfo>();
                    CollectionUtils.Copy.Dictionary(cache, result);

                    return result;
                }
            }
        }

        public void Remove(IDistributionInfo info)
        {
            // A zero timeout never blocks. If another thread holds the lock, the removal is
            // deferred; then no event is raised and the registry is not told until later.
            // DeleteSheduled itself removes only from the cache.
            if (Monitor.TryEnter(cache, 0))
            {
                try
                {
                    cache.Remove(info.Key);
                }
                finally
                {
                    Monitor.Exit(cache);
                }
                localModificationsRegistry.DistributionDeleted(info);
                FireDistributionRemoved(info);
            }
            else
            {
                SheduleDelete(info);
            }
        }

        private void FireDistributionRemoved(IDistributionInfo info)
        {
            // The three Fire methods raise their event through the invoker, the same one for every
            // event.
            CollectionUtils.Fire.Using(invoker).Event(DistributionRemoved, info);
        }

        private void FireDistributionUpdated(IDistributionInfo info)
        {
            CollectionUtils.Fire.Using(invoker).Event(DistributionUpdated, info);
        }

        private void FireDistributionsUpdated(bool serverChanged, IList<IDistributionInfo> newDistData)
        {
            CollectionUtils.Fire.Using(invoker).Event(DistributionsUpdated, serverChanged, newDistData);
        }

        private bool IsDistrFromCurrentServer(IDistributionInfo distribution)
        {
            return IsCurrentServer(distribution.Server);
        }

        /// <summary>
        /// The current server is whatever cpRegistry reports as the default.
        /// </summary>
        private bool IsCurrentServer(IServerKey server)
        {
            return cpRegistry.IsDefault(server);
        }
       
        /// <summary>
        /// Uses the silent web service, and ends by draining deferred removals even when the update
        /// fails.
        /// </summary>
        public void ScheduledUpdate()
        {
            ScheduledUpdate(false);
        }

        private void ScheduledUpdate(bool loginDataChanged)
        {
            try
            {
                IFTHWebService service = serviceFactory.CreateSilentWebService(ServerKeys.Default);
                UpdateAllUsingService(service, loginDataChanged);
                FireDistributionsUpdated(loginDataChanged, Distributions);
            }
			catch(ServerChangedException)
			{				
				// Retried with loginDataChanged true, so entries missing after a server change are
				// not reported as locally deleted.
				ScheduledUpdate(true);
			}
            catch (Exception ex)
            {
                // Other failures are logged and not thrown to the scheduler.
                log.Error("Error in ScheduledUpdate", ex);
            }
            finally
            {
                DeleteSheduled();
            }
        }

        /// <summary>
        /// Returns null for keys not in the cache.
        /// </summary>
        private MergedDistributionInfo GetInfo(DistributionKey key)
        {
            lock (cache)
            {
                if (cache.ContainsKey(key))
                {                    
                    return cache[key];
                }
            }
            return null;
        }

        private void UpdateCacheEntry(MergedDistributionInfo info)
        {
            lock (cache)
            {
                if (cache.ContainsKey(info.Key))
                {
                    cache[info.Key] = info;
                }
                else
                {
                    cache.Add(info.Key, info);
                }
            }
        }

        private void SheduleDelete(IDistributionInfo info)
        {
            lock(toDelete)
            {
                toDelete.Add(info);
            }
        }

        /// <summary>
        /// Takes the cache lock before the toDelete lock, the reverse of no other path, so lock
        /// order stays consistent with SheduleDelete.
        /// </summary>
        private void DeleteSheduled()
        {
            lock (cache)
            {
                lock (toDelete)
                {
                    toDelete.ForEach(info => cache.Remove(info.Key));
                    toDelete.Clear();
                }
            }
        }

        public void Dispose()
        {
            // A new delegate for the same method and target matches the one added in Init, so the
            // handler is removed.
            localModificationsRegistry.DistModifiedLocally -= new BinaryAction<DistributionKey, ItemInfo>(LocalItemChanged);
        }
    }
}
