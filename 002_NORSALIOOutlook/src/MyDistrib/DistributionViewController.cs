/*
 * Keeps an ExtListView of distributions in step with lists it is given. UpdateList merges rows by
 * key and keeps the selection, UpdateItem and RemoveItem act on one row found by key, and
 * SaveState and RestoreState carry the sort comparer between controller instances. ListView must
 * be set before any other member is used, because setting it builds the sorter.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.Common.GUI.Sorting;
using NORSALIO.Distribution;
using NORSALIO.Outlook.MyDistrib.Sorting;

namespace NORSALIO.Outlook.MyDistrib
{
	/// <summary>
	/// Keeps the distributions list in step with the cache's data: rows merged by distribution key,
	/// the selection kept, sorting by the columns' comparers (by date sent, newest first, until the
	/// user sorts otherwise; the order is kept for the next view of the folder).
	/// </summary>
	public class DistributionViewController : IDistributionViewController
	{
		/// <summary>
		/// Static, so it is shared by every instance: the order saved when one view closes is
		/// applied by the next view's RestoreState. It stays null until the first SaveState.
		/// </summary>
		private static ICompositeComparer savedComparer;

		private readonly ITwoWayComparerFactory comparerFactory;
		private readonly IDistributionsViewControllerUtil util;
		private ExtListView listView;
		private ListViewSorter sorter;

		public DistributionViewController(ITwoWayComparerFactory comparerFactory, IDistributionsViewControllerUtil util)
		{
			this.comparerFactory = comparerFactory;
			this.util = util;
		}

		public ExtListView ListView
		{
			get { return listView; }
			set
			{
				listView = value;
				// A new list view starts with an empty comparer; any saved order takes effect only
				// when RestoreState runs.
				sorter = CreateSorter(new CompositeComparer());
			}
		}

		public IDistributionInfo SelectedDistro
		{
			get
			{
				// A focused row that is also selected wins; otherwise the first selected row is
				// used, and null is returned with no selection.
				if (listView.FocusedItem != null && listView.FocusedItem.Selected)
					return (IDistributionInfo)listView.FocusedItem.Tag;
				return listView.SelectedCount > 0 ? (IDistributionInfo)listView.SelectedItems[0].Tag : null;
			}
		}

		public void UpdateList(IList<IDistributionInfo> infos)
		{
			// Copied before the merge, because removals and additions change the list's selection;
			// it is applied again after the sort.
			List<IconedListViewItem> selected = new List<IconedListViewItem>(listView.SelectedItems);
			MergeItemsResult merge = util.MergeItems(infos, listView.Items);
			listView.RemoveItems(merge.ToRemove);
			util.UpdateItems(merge.ToUpdate, listView.ImageList);
			listView.AddItems(util.CreateListViewItems(merge.ToAdd, listView.ImageList));
			listView.Sort();
			util.SetSelected(selected, listView.Items);
		}

		public void UpdateItem(IDistributionInfo info)
		{
			IconedListViewItem item = Find(info);
			if (item != null)
				util.UpdateItem(info, item, listView.ImageList);
		}

		public void RemoveItem(IDistributionInfo info)
		{
			IconedListViewItem item = Find(info);
			if (item == null) return;
			// The index is taken before removal, so the selection can move to whichever row takes
			// that place.
			int index = item.Index;
			listView.RemoveItem(item);
			util.SelectAfterDelete(index, listView.Items);
		}

		public void SaveState()
		{
			savedComparer = sorter.Comparer;
		}

		public void RestoreState()
		{
			// On the first view no comparer is saved yet, so the list is sorted by date sent,
			// newest first.
			if (savedComparer != null)
				sorter = CreateSorter(savedComparer);
			else
				sorter.SetSortingColumn(DistributionListViewColumnIds.SENT_IDX, SortOrder.Descending);
			sorter.UpdateColumnIcons();
			listView.Sort();
		}

		public void SelectFirstDistro()
		{
			IconedListViewItem[] items = listView.Items;
			if (items.Length == 0) return;
			items[0].Selected = true;
			items[0].Focused = true;
		}

		private IconedListViewItem Find(IDistributionInfo info)
		{
			return listView.FindItem(item => ((IDistributionInfo)item.Tag).Key.Equals(info.Key));
		}

		private ListViewSorter CreateSorter(ICompositeComparer comparer)
		{
			ListViewSorter created = new ListViewSorter(listView, comparer, listView.AscendingSortingIconIndex, listView.DescendingSortingIconIndex);
			// Every column id gets its own comparer from the factory, including when a saved
			// comparer is reused.
			foreach (int column in DistributionListViewColumnIds.Columns)
				created.RegisterComparer(column, comparerFactory.CreateComparer(column));
			return created;
		}
	}
}
