/*
 * Static helpers for a ListView: select every item, copy the current selection into a new list,
 * and put the texts of the selected items on the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using NORSALIO.Common.Utils;
using log4net;

namespace NORSALIO.Common.GUI
{
	public class ListViewUtils
	{
		private static readonly ILog log = LogManager.GetLogger(typeof(ListViewUtils));

		public static	void		SelectAllItems(ListView listView)
		{
			NORSALIOAssert.NotNull(listView, "collection");
			foreach (ListViewItem item in listView.Items)
			{
				item.Selected = true;
			}
		}

		public static List<ListViewItem> GetSelectedItemCollectionAsList(ListView listView)
		{
			NORSALIOAssert.NotNull(listView, "collection");
			List<ListViewItem> list = new List<ListViewItem>(listView.SelectedItems.Count);
			foreach (ListViewItem item in listView.SelectedItems)
			{
				list.Add(item);
			}
			return list;
		}

		public static	void	CopySelectedItemsToClipboard(ListView listView)
		{
			NORSALIOAssert.NotNull(listView, "collection");
			// Each selected item's text is followed by a space, so items "a" and "b" give "a b "
			// with a trailing space. With nothing selected, an empty string is copied.
			string selectedItems = "";
			foreach (ListViewItem item in listView.Items)
			{
				if (item.Selected)
					selectedItems += item.Text + " ";
			}
			try
			{
				// Passing true keeps the data on the clipboard after the application exits. A
				// failure is logged and not rethrown.
				Clipboard.SetDataObject(selectedItems, true);
			}
			catch (Exception e)
			{
				log.Error("Can't copy items to clipboard", e);
			}
		}
	}
}
