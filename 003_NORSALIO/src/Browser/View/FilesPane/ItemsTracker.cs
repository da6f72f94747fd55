/*
 * Keeps a WinForms ListView in step with lists of model entries, mapping each entry's key to its
 * ListViewItem in a dictionary. Update filters each entry, creates items for new matches,
 * refreshes text, sub-items, icon and post-processing for every match, and removes items whose
 * entries now fail the filter, all inside one BeginUpdate/EndUpdate pair. Sub-items follow the
 * VisibleColumns flags set by the caller, so a change of flags shows only on items refreshed
 * afterwards. The dictionary and the list's Items are kept in step; Clear and Remove change both.
 * A running maximum item width persists across updates until Clear resets it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using NORSALIO.Browser.Model;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.IconExtractors;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using NORSALIO.Common.GUI.Sorting;
using NORSALIO.Common.Utils;
using System.Windows.Forms;
using NORSALIO.Common;

namespace NORSALIO.Browser.View.FilesPane
{
	internal class ItemsTracker : IDisposable
	{
		private ListView					list;
		private Predicate<IModelEntry>		contentsFilter;
		/// <summary>
		/// Called after every item refresh in UpdateItem and UpdateIcons, with the item wrapped in
		/// a ListViewControlItem.
		/// </summary>
		private Action<IControlItem>		ProcessItem;
		/// <summary>
		/// Holds only items created through CreateItem; an entry with no key here has no item in
		/// the list.
		/// </summary>
		private Dictionary<IModelEntryKey, ListViewItem> viewItems = new Dictionary<IModelEntryKey, ListViewItem>();
		private VisibleColumns				columns = VisibleColumns.ALL;
		private IIconExtractorFactory		iconFactory;
		private IImageListAdapter			smallImageList;
		private IImageListAdapter			largeImageList;

		/// <summary>
		/// Widest item seen so far, passed back into FilesPaneWidthUtils so the value can only be
		/// recomputed from it, not rebuilt from scratch.
		/// </summary>
		private float maxItemWidth = 0;

		public ItemsTracker(ListView list, Predicate<IModelEntry> contentsFilter, Action<IControlItem> itemPostProcessor, IIconExtractorFactory iconFactory)
		{
			this.list = list;
			this.contentsFilter = contentsFilter;
			this.ProcessItem = itemPostProcessor;
			this.iconFactory = iconFactory;

			Debug.Assert(list.SmallImageList != null, "Files pane list view must contain small image list");
			this.smallImageList = DotNetImageList.Adapt(list.SmallImageList);
			Debug.Assert(list.LargeImageList != null, "Files pane list view must contain large image list");
			this.largeImageList = DotNetImageList.Adapt(list.LargeImageList);
		}

		public Predicate<IModelEntry> ContentsFilter
		{
			get { return contentsFilter;  }
			set { contentsFilter = value; }
		}

		public Action<IControlItem> ItemPostProcessor
		{
			get { return ProcessItem;  }
			set { ProcessItem = value; }
		}

		public VisibleColumns VisibleColumns
		{
			set { columns = value; }
		}

		public void Clear()
		{
			viewItems.Clear();
			list.Items.Clear();
			maxItemWidth = 0;
		}

		/// <summary>
		/// Example: a (passes filter, new), b (passes, already shown), c (fails, shown) gives item
		/// a created and added, a and b refreshed, and c removed. Entries that fail the filter and
		/// have no item are ignored.
		/// </summary>
		public void Update(IList<IModelEntry> contents)
		{
			try
			{
				list.BeginUpdate();
				List<ListViewItem> createdItems = new List<ListViewItem>();
				List<ListViewItem> updatedItems = new List<ListViewItem>();
				List<IModelEntry> removedItems = new List<IModelEntry>();
				foreach (IModelEntry m in contents)
				{
					bool match = contentsFilter(m);
					ListViewItem item = FindItem(m);
					if (match)
					{
						// CreateItem registers the item in the dictionary right away, but it joins
						// the list only in the bulk AddItems call below.
						if (item == null)
						{
							item = CreateItem(m);
							createdItems.Add(item);
						}

						UpdateItem(item, m);
						updatedItems.Add(item);
					}
					else
					{
						if (item != null)
						{
							removedItems.Add(m);
						}
					}
				}

				// When at least one item was created, the width is recalculated over every matched
				// item, starting from the stored maximum.
				if (createdItems.Count > 0)
				{
					AddItems(createdItems);
					RecalcItemWidth(updatedItems);
				}

				if (removedItems.Count > 0)
				{
					Remove(removedItems);
				}
			}
			finally
			{
				list.EndUpdate();
			}
		}

		private void RecalcItemWidth(List<ListViewItem> updatedItems)
		{
			maxItemWidth = FilesPaneWidthUtils.RecalcMaxItemWidth(list, updatedItems, maxItemWidth);
		}

		private void AddItems(List<ListViewItem> createdItems)
		{
			list.Items.AddRange(createdItems.ToArray());
		}

		private ListViewItem FindItem(IModelEntry entry)
		{
			// Returns null when the key is unknown, which Update reads as "not shown yet".
			return viewItems.ContainsKey(entry.Key) ? viewItems[entry.Key] : null;
		}

		/// <summary>
		/// Starts label editing on the entry's item; does nothing if the entry has no item.
		/// </summary>
		public void Rename(IModelEntry entry)
		{
			ListViewItem item = FindItem(entry);
			if (item != null)
			{
				item.BeginEdit();
			}
		}

		private ListViewItem CreateItem(IModelEntry entry)
		{
			ListViewItem result = new ListViewItem();
			viewItems[entry.Key] = result;
			return result;
		}

		public void AddToSelection(IModelEntry entry)
		{
			if (viewItems.ContainsKey(entry.Key))
			{
				viewItems[entry.Key].Selected = true;
			}
		}

		public void UpdateIcons()
		{
			// Recomputes every item's icon, which picks the small or large index by the list's
			// current View, then reruns the post-processor.
			foreach (ListViewItem item in list.Items)
			{
				// Relies on Tag holding the EntryDescription set in UpdateItem.
				item.ImageIndex = GetItemIcon(((EntryDescription)item.Tag).Entry);
				ProcessItem(new ListViewControlItem(item));
			}
		}

		private void UpdateItem(ListViewItem item, IModelEntry entry)
		{
			EntryDescription desc = new EntryDescription(entry);

			// Sub-items are cleared first so values from an earlier refresh, possibly under other
			// column flags, do not linger; Text set afterwards becomes the first sub-item.
			item.SubItems.Clear();
			item.Text = entry.Name;
			item.Tag = desc;
			AddSubItems(item, desc);
			item.ImageIndex = GetItemIcon(entry);

			ProcessItem(new ListViewControlItem(item));
		}

		/// <summary>
		/// Appends in fixed order size, type, modified, created. Example: columns SIZE|MODIFIED
		/// gives name, size text, modified date; a negative size shows as an empty cell.
		/// </summary>
		private void AddSubItems(ListViewItem item, EntryDescription desc)
		{
			if ((columns & VisibleColumns.SIZE) != VisibleColumns.NONE)
				item.SubItems.Add(desc.Size < 0 ? "" : SizeUtils.GetSizeWithUnits(desc.Size));
			if ((columns & VisibleColumns.TYPE) != VisibleColumns.NONE)
				item.SubItems.Add(desc.Type);
			if ((columns & VisibleColumns.MODIFIED) != VisibleColumns.NONE)
				item.SubItems.Add(desc.DateModified);
			if ((columns & VisibleColumns.CREATED) != VisibleColumns.NONE)
				item.SubItems.Add(desc.DateCreated);
		}

		/// <summary>
		/// Runs an extractor against both the small and the large image list whatever the view, and
		/// returns the large index only in LargeIcon view; every other view uses the small index.
		/// </summary>
		private int GetItemIcon(IModelEntry entry)
		{
			int smallIconIndex = iconFactory.CreateExtractor(entry, smallImageList).ExtractIcon();
			int largeIconIndex = iconFactory.CreateExtractor(entry, largeImageList).ExtractIcon();

			return list.View == System.Windows.Forms.View.LargeIcon ? largeIconIndex : smallIconIndex;
		}

		/// <summary>
		/// Keys that are not tracked are skipped; each found key leaves the dictionary before its
		/// item leaves the list.
		/// </summary>
		public void Remove(IList<IModelEntry> contents)
		{
			List<ListViewItem> items = new List<ListViewItem>();
			foreach (IModelEntry entry in contents)
			{
				if (viewItems.ContainsKey(entry.Key))
				{
					items.Add(viewItems[entry.Key]);
					viewItems.Remove(entry.Key);
				}
			}

			if (items.Count > 0)
			{
				Remove(items);
			}
		}

		private void Remove(IList<ListViewItem> items)
		{
			list.BeginUpdate();
			foreach (ListViewItem item in items)
			{
				list.Items.Remove(item);
			}
			list.EndUpdate();
		}

		public void Dispose()
		{
		}
	}
}
