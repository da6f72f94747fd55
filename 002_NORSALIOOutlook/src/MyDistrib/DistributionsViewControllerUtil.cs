/*
 * Fills and re-syncs the rows of the distributions list. Each row's Tag holds its
 * IDistributionInfo, and the distribution key read from that Tag matches rows to data. MergeItems
 * sorts new data into rows to update, infos to add and rows to remove. UpdateItems and
 * CreateListViewItems then fill rows through UpdateItem, which sets the Tag last, and SetSelected
 * carries the selection over by key. Every row passed to these methods must already carry an
 * IDistributionInfo Tag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using NORSALIO.Distribution;
using NORSALIO.Outlook.MyDistrib.Sorting;
using NORSALIO.WS;

namespace NORSALIO.Outlook.MyDistrib
{
	/// <summary>
	/// Fills the distributions list's rows: texts and state icons of a distribution (the icons of
	/// DistributionsList.ICONS), and the merge of new data into the rows by distribution key.
	/// </summary>
	public class DistributionsViewControllerUtil : IDistributionsViewControllerUtil
	{
		/// <summary>
		/// Each new row ends selected only if its key was selected before, so rows whose key is not
		/// in the old selection lose their selection. Keys are searched linearly in a list, so the
		/// cost grows with old selection times new rows.
		/// </summary>
		public void SetSelected(IList<IconedListViewItem> oldSelected, IList<IconedListViewItem> newData)
		{
			List<DistributionKey> keys = new List<DistributionKey>();
			foreach (IconedListViewItem item in oldSelected)
				keys.Add(((IDistributionInfo)item.Tag).Key);
			foreach (IconedListViewItem item in newData)
				item.Selected = keys.Contains(((IDistributionInfo)item.Tag).Key);
		}

		public void UpdateItem(IDistributionInfo data, IconedListViewItem item, IImageListAdapter imageList)
		{
			// A new row gets the sub-items of all columns first.
			while (item.SubItems.Count < DistributionsList.NUM_COLUMNS)
				item.SubItems.Add("");
			item.SubItems[DistributionListViewColumnIds.TO_IDX].Text = RecipientsText(data);
			item.SubItems[DistributionListViewColumnIds.SUBJECT_IDX].Text = data.Subject;
			// Both timestamps are shown in local time with the culture's general "G" pattern,
			// which gives the short date plus the long time.
			item.SubItems[DistributionListViewColumnIds.SENT_IDX].Text = data.DateSent.LocalTime.ToString("G");
			item.SubItems[DistributionListViewColumnIds.EXPIRES_IDX].Text = data.DateExpires.LocalTime.ToString("G");
			// Collected takes precedence over expired. A collected, expired distribution shows
			// Collected, and an uncollected, expired one shows UnCollectedExpired.
			SetIcon(item, DistributionListViewColumnIds.COLLECTED_IDX, imageList,
				data.Collected ? "Collected" : data.IsExpired ? "UnCollectedExpired" : "UnCollected");
			// A null key sets icon index -1 through SetIcon. This clears a stale icon when a
			// reused row's state has changed.
			SetIcon(item, DistributionListViewColumnIds.MODIFIED_IDX, imageList, data.IsModifiedLocally ? "Modified" : null);
			SetIcon(item, DistributionListViewColumnIds.LOCKED_IDX, imageList, String.IsNullOrEmpty(data.Password) ? null : "Locked");
			SetIcon(item, DistributionListViewColumnIds.EXPIRED_IDX, imageList,
				data.ExpirationType == DistributionExpirationType.EXPIRED_THROUGH_SERVER ? "Expired"
				: data.ExpirationType == DistributionExpirationType.EXPIRED_THROUGH_CLIENT ? "ExpiredLocally" : null);
			// Set last, because MergeItems and SetSelected read the distribution key from the Tag.
			item.Tag = data;
		}

		private static void SetIcon(IconedListViewItem item, int column, IImageListAdapter imageList, string key)
		{
			item.SetSubItemIconIndex(column, key == null ? -1 : imageList.GetImageIndex(key));
		}

		private static string RecipientsText(IDistributionInfo data)
		{
			StringBuilder text = new StringBuilder();
			// Only the To recipients are listed. Two recipients give "a@x; b@y", and none gives an
			// empty string.
			foreach (NORSALIORecipientData recipient in data.Recipients.To)
				text.Append(text.Length > 0 ? "; " : "").Append(recipient.Email);
			return text.ToString();
		}

		public void SelectAfterDelete(int index, IconedListViewItem[] items)
		{
			if (items.Length == 0) return;
			// The index is clamped to the last row. After the last of five rows (index 4) is
			// deleted, four remain and Min(4, 3) selects the new last row.
			IconedListViewItem next = items[Math.Min(index, items.Length - 1)];
			next.Selected = true;
			next.Focused = true;
		}

		public MergeItemsResult MergeItems(IList<IDistributionInfo> data, IList<IconedListViewItem> lvItems)
		{
			MergeItemsResult result = new MergeItemsResult();
			Dictionary<DistributionKey, IconedListViewItem> rows = new Dictionary<DistributionKey, IconedListViewItem>();
			foreach (IconedListViewItem item in lvItems)
				rows[((IDistributionInfo)item.Tag).Key] = item;
			foreach (IDistributionInfo info in data)
			{
				IconedListViewItem row;
				if (rows.TryGetValue(info.Key, out row))
				{
					result.ToUpdate.Add(info, row);
					// Removing a matched row means whatever stays in the map has no data any more.
					// It also means a second info with the same key goes to ToAdd.
					rows.Remove(info.Key);
				}
				else
					result.ToAdd.Add(info);
			}
			// The rows left unmatched are the ones whose distributions are gone.
			foreach (IconedListViewItem row in rows.Values)
				result.ToRemove.Add(row);
			return result;
		}

		public void UpdateItems(IDictionary<IDistributionInfo, IconedListViewItem> toMap, IImageListAdapter list)
		{
			foreach (KeyValuePair<IDistributionInfo, IconedListViewItem> pair in toMap)
				UpdateItem(pair.Key, pair.Value, list);
		}

		public List<IconedListViewItem> CreateListViewItems(IList<IDistributionInfo> infos, IImageListAdapter il)
		{
			List<IconedListViewItem> items = new List<IconedListViewItem>(infos.Count);
			foreach (IDistributionInfo info in infos)
			{
				IconedListViewItem item = new IconedListViewItem();
				UpdateItem(info, item, il);
				items.Add(item);
			}
			return items;
		}
	}
}
