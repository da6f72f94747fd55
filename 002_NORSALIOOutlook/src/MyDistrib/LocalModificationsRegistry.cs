/*
 * Tracks the Outlook mail items that hold local edits of distributions, keeps
 * LocalModificationsModel in step with the THRU folder, and decides when those items are deleted.
 * Items enter the model at Init, through OnItemAdd and through ItemUpdated, and the last two raise
 * DistModifiedLocally. UpdateLocalModifications, DiscardModifications, DistributionDeleted and
 * expiry then read or remove them. While a distribution is open in editedRegistry, its deletion is
 * deferred in scheduledToDelete and carried out by DeleteScheduledItems after EndEdit or a
 * discard.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Utils;
using NORSALIO.Distribution;
using NORSALIO.Outlook.MyDistrib.Folder;
using NORSALIO.Platform;
using NORSALIO.WS;
using log4net;
using Microsoft.Office.Interop.Outlook;
using NORSALIO.Outlook.Main;
using NORSALIO.Outlook.Main.Form;

namespace NORSALIO.Outlook.MyDistrib {
	public partial class LocalModificationsRegistry : 
		ILocalModificationsRegistry, IDisposable, IEditedDistributionsRegistry {
		

		private ILog log = LogManager.GetLogger(typeof(LocalModificationsRegistry));
		private LocalModificationsModel model;
		private EditedDistributionsRegistry editedRegistry;
		private IFolderLookup folderLookup;
		private Items folderItems;
		private IItemUtils itemUtils;
		private IFoldersTreeController foldersController;
		private IUserMessage userMessage;
		
		/// <summary>
		/// Holds pending deletions, mapping each distribution key to the entry id of the item to
		/// delete once its edit ends.
		/// </summary>
		Dictionary<DistributionKey, string> scheduledToDelete =
			new Dictionary<DistributionKey, string>();

		/// <summary>
		/// Maps the entry id of each item handed out by StartEdit to its distribution key. EndEdit
		/// uses it when the model has no entry for that id.
		/// </summary>
		private Dictionary<string, DistributionKey> editedKeys =
			new Dictionary<string, DistributionKey>();

		public LocalModificationsRegistry(LocalModificationsModel model, IFolderLookup folderLookup, 
			IItemUtils itemUtils, IFoldersTreeController foldersController, IUserMessage userMessage, ICPRegistry cpRegistry) {
			this.userMessage = userMessage;
			this.folderLookup = folderLookup;
			this.itemUtils = itemUtils;
			this.foldersController = foldersController;

			// Unsubscribed in Dispose.
			this.foldersController.FolderChanged += OnSentTHRUFolderChanged;

			editedRegistry = new EditedDistributionsRegistry(cpRegistry);
			this.model = model;
		}

		/// <summary>
		/// Moving the folder changes entry ids. Both the model and the pending deletions are
		/// remapped from old to new ids before the item collection is replaced with the new
		/// folder's. Errors are shown to the user rather than thrown.
		/// </summary>
		void OnSentTHRUFolderChanged(Dictionary<string, string> entriesMapping, MAPIFolder newFolder) {
			try {
				model.ItemsMoved(entriesMapping);
				UpdateItems(entriesMapping, scheduledToDelete);
				DisposeFolderItems();
				InitFolderItems(newFolder);
			} catch (Exception e) {
				userMessage.ShowError(e);
			}
		}


		/// <summary>
		/// For each old id that is held as a pending-deletion value, replaces it with the mapped
		/// new id. Ids that are not pending are skipped.
		/// </summary>
		private static void UpdateItems(Dictionary<string, string> mapping, Dictionary<DistributionKey, string> items) {
			foreach (string oldid in mapping.Keys) {
				if (items.ContainsValue(oldid)) {
					lock (items) {
						DistributionKey key =
							Find.KeyFor(oldid, items);
						if (key != null) {
							items[key] = mapping[oldid];
						}
					}
				}
			}
		}

		public void Init() {
			InitFolderItems(folderLookup.GetTHRUFolder().Folder);
			log.Debug("LoadItems");
			// Outlook Items collections are 1-based, hence the loop from 1 to Count.
			for (int i=1; i <= folderItems.Count; i++) {
				object item = folderItems[i];
				using (Com.Object(item)) {
					_MailItem mailItem = item as _MailItem;
				
					AddItemIfNeeded(mailItem);
				}
			}
		}

		/// <summary>
		/// Returns true only when an edit item was added to the model. An edit item whose entry id
		/// is already in the model is deleted from Outlook, and false is returned.
		/// </summary>
		private bool AddItemIfNeeded(_MailItem item) {
			if (ItemIs.EditThru(item)) {
				log.Debug("AddItemIfNeeded " + item.Subject);
				if (IsDuplicateItem(item)) {
					log.Debug("Duplicate item, deleted");
					itemUtils.DeleteItem(item);
					return false;
				} else {
					model.Add(item);
					return true;
				}
			}
			return false;
		}

		private bool IsDuplicateItem(_MailItem item) {
			return model.ItemInfo(model.GetDistributionKey(item.EntryID)) !=
				   null;
		}

		
		public void ItemUpdated(_MailItem item) {
			if (ItemIs.EditThru(item)) {
				log.Debug("ItemUpdated\n itemId: " + item.EntryID);
				
				model.UpdateLocalData(item);
				FireDistModified(item);
			}
		}

		private void FireDistModified(_MailItem item) {
			DistributionKey key = model.GetDistributionKey(item.EntryID);
			if (key != null) {
				FireDistModified(key, model.ItemInfo(key));
			}
		}

		private void FireDistModified(DistributionKey key, ItemInfo item) {
			Fire.Event(distModifiedLocally, key, item);
		}

		/// <summary>
		/// Non-mail items become null after the cast. The event fires only when AddItemIfNeeded
		/// actually added the item.
		/// </summary>
		void OnItemAdd(object Item) {
			try {
				_MailItem item = Item as _MailItem;
				log.Debug("OnItemAdd");
				bool modified = AddItemIfNeeded(item);

				if (modified)
					FireDistModified(item);
			} catch (Exception e) {
				log.Error(e);
				userMessage.ShowError(e);
			}
		}

		BinaryAction<DistributionKey, ItemInfo> distModifiedLocally;
		public event BinaryAction<DistributionKey, ItemInfo> DistModifiedLocally {
			// Synchronized accessors lock on the instance while combining or removing handlers.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				distModifiedLocally = (BinaryAction<DistributionKey, ItemInfo>) Delegate.Combine(distModifiedLocally, value);
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				distModifiedLocally = (BinaryAction<DistributionKey, ItemInfo>)Delegate.Remove(distModifiedLocally, value);
			}
		}

		#region IDisposable Members

		public void Dispose() {
			foldersController.FolderChanged -= OnSentTHRUFolderChanged;
			DisposeFolderItems();
		}

		#endregion

		/// <summary>
		/// With a stored item, works out the local modifications against info.Original and attaches
		/// them to info. If they are empty and the distribution is not being edited, the local item
		/// is deleted. Without a stored item, info's modifications are discarded.
		/// </summary>
		public void UpdateLocalModifications(MergedDistributionInfo info) {
			ItemInfo item = model.ItemInfo(info.Key);
			if (item != null) {
				log.Debug(string.Format("UpdateLocalModifications\n " +
					 	"distro: {0}\n itemId : {1} ", info, item.EntryId));
				LocalModificationsInfo modif =
					item.Data.GetLocalModifications(info.Original);
				info.SetLocalModifications(modif);

				if (!modif.NotEmpty) {
					log.Debug(string.Format("Modifications empty\n " +
						"itemId: {0}", item.EntryId));

					if (!editedRegistry.IsBeingEdited(info.Key)) {
						log.Debug("Delete item\n" +
							" distro: " + info);
						DeleteDistributionItem(info);
					}
				}
			} else {
				log.Debug(string.Format("Modifications not found\n " +
					      "distro: {0}", info));
				info.DiscardModifications();
			}
		}

		public bool IsLocallyModified(DistributionKey key) {
			return model.ItemInfo(key) != null;
		}

		private _MailItem GetItemByEntryId(string entryId) {
			return itemUtils.FindItemByEntryId(entryId);
		}

		private void DeleteItemByEntryId(string entryId) {
			itemUtils.DeleteItem(entryId);
		}

		
		/// <summary>
		/// A distribution that is being edited keeps its item, and its entry id is queued once per
		/// key instead. Either way the model entry is removed, so IsLocallyModified then returns
		/// false for it.
		/// </summary>
		private void DeleteDistributionItem(IDistributionInfo info) {
			ItemInfo item = model.ItemInfo(info.Key);
			if (item != null) {
				if (editedRegistry.IsBeingEdited(info.Key)) {
					lock (scheduledToDelete) {
						if (!scheduledToDelete.ContainsKey(info.Key))
							scheduledToDelete.Add(info.Key, item.EntryId);
					}
				} else {
					DeleteItemByEntryId(item.EntryId);
				}
				model.Remove(item.EntryId);
			}
		}

		public void DistributionDeleted(IDistributionInfo info) {
			DeleteDistributionItem(info);
		}

		/// <summary>
		/// Fires the event with null info to signal that no local changes remain, then retries
		/// deferred deletions.
		/// </summary>
		public void DiscardModifications(IDistributionInfo info) {
			DeleteDistributionItem(info);
			info.DiscardModifications();
			FireDistModified(info.Key, null);
			DeleteScheduledItems();
		}

		/// <summary>
		/// Each distribution takes one of three paths. One being edited gets the expiry on its open
		/// item. One whose only local change is the date has its modifications discarded. Any other
		/// gets the expiry on its stored item, if one is found.
		/// </summary>
		public void BeforeDistributionsExpired(
			IList<IDistributionInfo> distributions,
			UniversalDateTime expirationDate) {
			foreach (IDistributionInfo dist in distributions) {
				if (editedRegistry.IsBeingEdited(dist.Key)) {
					_MailItem item =
						editedRegistry.GetItem(dist.Key);
					ExpireDistribution(dist, expirationDate, item);
					item.Subject = item.Subject;
				} else if (dist.LocalModifications.OnlyDateModified) {
					DiscardModifications(dist);
				} else {
					ExpireDistribution(dist, expirationDate,
						GetItemForDistribution(dist.Key));
				}
			}
		}

		/// <summary>
		/// Sets the Outlook expiry in local time and records the same date in the model data when
		/// present. A null item does nothing.
		/// </summary>
		private void ExpireDistribution(IDistributionInfo info, UniversalDateTime expirationDate, _MailItem item) {
			if (item != null) {
				item.ExpiryTime = expirationDate.LocalTime;
				ItemInfo iInfo = model.ItemInfo(info.Key);
				if (iInfo != null) {
					iInfo.Data.ExpiredDate = expirationDate;
				}
			}
		}

		private _MailItem GetItemForDistribution(DistributionKey key) {
			ItemInfo i = model.ItemInfo(key);
			return i != null ? 
				GetItemByEntryId(i.EntryId) : null;
		}

		/// <summary>
		/// Iterates a copy of the keys because entries are removed inside the loop. Keys still
		/// being edited stay queued.
		/// </summary>
		private void DeleteScheduledItems() {
			lock (scheduledToDelete) {
				foreach (DistributionKey key in new List<DistributionKey>(scheduledToDelete.Keys)) {
					if (!editedRegistry.IsBeingEdited(key)) {
						DeleteItemByEntryId(scheduledToDelete[key]);
						scheduledToDelete.Remove(key);
					}
				}
			}
		}

		#region IEditedDistributionsRegistry Members

		public bool IsBeingEdited(DistributionKey key) {
			return editedRegistry.IsBeingEdited(key);
		}

		public _MailItem StartEdit(IDistributionInfo info) {
			log.DebugFormat("Start edit\n distro: {0}", info);
			_MailItem item = CreateItemForDistribution(info);
			editedRegistry.StartEdit(info.Key, item);
			editedKeys[item.EntryID] = info.Key;
			return item;
		}

		/// <summary>
		/// The model is asked first, and the key recorded by StartEdit is the fallback. The
		/// editedKeys entry is dropped either way, and deferred deletions are retried afterwards.
		/// </summary>
		public void EndEdit(_MailItem item) {

			DistributionKey key = model.GetDistributionKey(item.EntryID);
			if (key == null) {
				editedKeys.TryGetValue(item.EntryID, out key);
			}
			editedKeys.Remove(item.EntryID);
			
			log.DebugFormat("End edit\n distro: {0}\n itemId: {1}", key, item.EntryID);

			if (key != null) {
				editedRegistry.EndEdit(key);
			}
			DeleteScheduledItems();
		}

		/// <summary>
		/// Deletes the previous local item and its model entry, so the new edit item does not sit
		/// beside it.
		/// </summary>
		private _MailItem CreateItemForDistribution(IDistributionInfo info) {
			ItemInfo item = model.ItemInfo(info.Key);
			if (item != null) {
				DeleteItemByEntryId(item.EntryId);
				model.Remove(item.EntryId);
			}
			log.Debug("Create item for distribution\n distro: " + info);
			return itemUtils.CreateNORSALIOEditItem(info);
		}

		#endregion
	}
}
