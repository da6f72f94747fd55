/*
 * Keeps an in-memory map from distribution key to ItemInfo for locally edited mail items. The key
 * comes from norsalioItemUtil, and lookups back from an entry id scan every entry. Writers lock
 * the dictionary, and ItemsMoved rewrites stored entry ids when items change folder.
 */
using System.Collections.Generic;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Distribution;
using NORSALIO.Outlook.MyDistrib.Folder;
using Microsoft.Office.Interop.Outlook;
using NORSALIO.Outlook.Main.Form;

namespace NORSALIO.Outlook.MyDistrib {
	public class LocalModificationsModel {

		private IItemUtils itemUtils;
		private IFTHMailItemUtil norsalioItemUtil;

		private IDistributionUtils distUtils;

		Dictionary<DistributionKey, ItemInfo> items =
			new Dictionary<DistributionKey, ItemInfo>();
		
		public LocalModificationsModel(IItemUtils itemUtils, IFTHMailItemUtil norsalioItemUtil, IDistributionUtils distUtils) {
			this.itemUtils = itemUtils;
			this.norsalioItemUtil = norsalioItemUtil;
			this.distUtils = distUtils;
		}

		public void Add(_MailItem item) {
			lock (items) {
				DistributionKey key = norsalioItemUtil.GetEditDistributionKey(item);
				Map.Add(items, key, new ItemInfo(item, itemUtils, distUtils));
			}
		}

		public void Remove(string entryId) {
			lock (items) {
				DistributionKey key = GetDistributionKey(entryId);
				if (key != null)
					items.Remove(key);
			}
		}
		
		/// <summary>
		/// Scans the entries linearly and returns the first key whose ItemInfo has the given entry
		/// id, or null when none matches.
		/// </summary>
		public DistributionKey GetDistributionKey(string entryId) {
			foreach (DistributionKey key in items.Keys) {
				if (items[key].EntryId == entryId)
					return key;
			}
			return null;
		}
	 
		/// <summary>
		/// A null key returns null directly instead of reaching Map.Get.
		/// </summary>
		public ItemInfo ItemInfo(DistributionKey key) {
		 	if(key == null)
				return null;
			else
				return Map.Get(items, key);
		}

		public void UpdateLocalData(_MailItem item) {
			DistributionKey key = norsalioItemUtil.GetEditDistributionKey(item);
			
			lock (items) {
				Map.Add(items, key, new ItemInfo(item, itemUtils, distUtils));
			}
	    }

		/// <summary>
		/// The mapping goes from old entry id to new entry id. Ids with no matching entry are
		/// skipped.
		/// </summary>
		public void ItemsMoved(Dictionary<string, string> mapping) {
			foreach (string oldId in mapping.Keys) {
				DistributionKey key = GetDistributionKey(oldId);
				if (key != null)
					lock (items)
						items[key].EntryId = mapping[oldId];
			}
		}
 	}
}
