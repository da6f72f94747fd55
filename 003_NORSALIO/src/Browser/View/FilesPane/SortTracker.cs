/*
 * Sets up sorting for the files pane list view: adds ascending and descending sort icons to both
 * image lists, wires a ListViewSorter with a name comparer as the default and one comparer per
 * column spec, and builds an "Arrange Icons By" menu with one radio item per spec.
 * AddSortingActions then binds an action per column to pane controls and menu items. SortBy and
 * ResetSorting read the action fields that AddSortingActions assigns, so it must run before them.
 * Sort indices come from the ColumnsTracker, whose ColumnAdd event refreshes the header sort
 * icons.
 */
using System;
using NORSALIO.Common;
using NORSALIO.Browser.Model;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.Actions;
using NORSALIO.Common.GUI.IconExtractors;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using NORSALIO.Common.GUI.Sorting;
using NORSALIO.Common.Utils;
using System.Windows.Forms;

namespace NORSALIO.Browser.View.FilesPane
{
	public class SortTracker
	{
		private ListViewSorter	  sorter;
		private ColumnsTracker    columnsTracker;
		private SimpleAction      arrangeByName;
		private SimpleAction      arrangeBySize;
		private SimpleAction      arrangeByType;
		private SimpleAction      arrangeByCreatedDate;
		private SimpleAction      arrangeByModifiedDate;
		private MenuItem		  arrangeIconsBy;
		private ListView		  view;

		public SortTracker(ListView view, ColumnsTracker columnsTracker, Converter<VisibleColumns, ITwoWayComparer> comparerCreator)
		{
			// Only the small-list indices reach the sorter; the large list receives the same two
			// icons, but its indices are not kept.
			int ascSortIcon	 = AddSortingIcon(view.SmallImageList, SortOrder.Ascending);
			int descSortIcon = AddSortingIcon(view.SmallImageList, SortOrder.Descending);
			AddSortingIcon(view.LargeImageList, SortOrder.Ascending);
			AddSortingIcon(view.LargeImageList, SortOrder.Descending);

			// Slot 0 of the composite comparer is the name comparer.
			ICompositeComparer comparer = new CompositeComparer();
			comparer.AddComparer(0, comparerCreator(VisibleColumns.NAME));

			this.sorter = new ListViewSorter(view, comparer, ascSortIcon, descSortIcon);

			arrangeIconsBy = new MenuItem("Arrange &Icons By");
			// Sorter index i and menu item i both come from COLUMNS_SPEC[i], so the spec order
			// fixes both; the "&" prefix makes the title's first letter the item's access key.
			for (int i = 0; i < ColumnsTracker.COLUMNS_SPEC.Length; i++)
			{
				ColumnsTracker.ColumnSpec spec = ColumnsTracker.COLUMNS_SPEC[i];
				sorter.RegisterComparer(i, comparerCreator(spec.name));
				MenuItem menuItem = arrangeIconsBy.MenuItems.Add("&" + spec.title);
				menuItem.RadioCheck = true;
			}
			// Name is shown as the initial arrangement.
			arrangeIconsBy.MenuItems[0].Checked = true;

			this.columnsTracker = columnsTracker;
			this.columnsTracker.ColumnAdd += OnColumnAdd;
			this.view = view;
		}

		private static int AddSortingIcon(ImageList imageList, SortOrder order)
		{
			SortingIconExtractor iconExtractor = new SortingIconExtractor(order, DotNetImageList.Adapt(imageList));
			return iconExtractor.ExtractIcon();
		}

		/// <summary>
		/// A newly added column header needs its sort icon refreshed.
		/// </summary>
		private void OnColumnAdd(ColumnHeader header)
		{
			sorter.UpdateColumnIcons();
		}

		/// <summary>
		/// The radio marks are updated even when the column is not shown; only a column index other
		/// than -1 triggers a sort.
		/// </summary>
		public void SortBy(VisibleColumns column)
		{
			SetRadioCheck(column);
			int index = columnsTracker.GetColumnIndex(column);

			if (index != -1)
			{
				sorter.SortBy(index);
			}
		}

		private void SetRadioCheck(VisibleColumns column)
		{
			FilesPaneHelper.CheckControls(arrangeByName.AssociatedControls,         column == VisibleColumns.NAME);
			FilesPaneHelper.CheckControls(arrangeBySize.AssociatedControls,         column == VisibleColumns.SIZE);
			FilesPaneHelper.CheckControls(arrangeByType.AssociatedControls,         column == VisibleColumns.TYPE);
			FilesPaneHelper.CheckControls(arrangeByCreatedDate.AssociatedControls,  column == VisibleColumns.CREATED);
			FilesPaneHelper.CheckControls(arrangeByModifiedDate.AssociatedControls, column == VisibleColumns.MODIFIED);
		}

		public void FillContextMenu(IContextMenuTemplate<BrowserContextMenuItemType> menuTemplate)
		{
			menuTemplate.SetItem(BrowserContextMenuItemType.ARRANGE_ICONS_BY, arrangeIconsBy);
		}

		public void AddSortingActions(Actions actions, FilesPaneControls controls)
		{
			// A parent action with no behaviour of its own, holding the "Arrange Icons By"
			// controls and the menu.
			IAction compoundAction = actions.AddAction(EmptyAction.Create());
			compoundAction.AddControls(controls.ArrangeIconsBy);
			compoundAction.AddControl(new MenuActionControl(arrangeIconsBy));

			arrangeByName = actions.AddSimpleAction(new NoArgsAction(delegate {
				  SortBy(VisibleColumns.NAME);
			  }));
			arrangeByName.AddControls(controls.ArrangeIconsByName);
			arrangeByName.AddControl(new MenuActionControl(arrangeIconsBy.MenuItems[0]));

			arrangeBySize = actions.AddSimpleAction(new NoArgsAction(delegate {
				  SortBy(VisibleColumns.SIZE);
			  }));
			arrangeBySize.AddControls(controls.ArrangeIconsBySize);
			arrangeBySize.AddControl(new MenuActionControl(arrangeIconsBy.MenuItems[1]));

			arrangeByType = actions.AddSimpleAction(new NoArgsAction(delegate {
				  SortBy(VisibleColumns.TYPE);
			  }));
			arrangeByType.AddControls(controls.ArrangeIconsByType);
			arrangeByType.AddControl(new MenuActionControl(arrangeIconsBy.MenuItems[2]));

			arrangeByCreatedDate = actions.AddSimpleAction(new NoArgsAction(delegate {
				  SortBy(VisibleColumns.CREATED);
			  }));
			arrangeByCreatedDate.AddControls(controls.ArrangeIconsByCreatedDate);
			// Created date is bound to menu item 4 and modified date to item 3, so these positions
			// must match the COLUMNS_SPEC order.
			arrangeByCreatedDate.AddControl(new MenuActionControl(arrangeIconsBy.MenuItems[4]));

			arrangeByModifiedDate = actions.AddSimpleAction(new NoArgsAction(delegate {
				  SortBy(VisibleColumns.MODIFIED);
			  }));
			arrangeByModifiedDate.AddControls(controls.ArrangeIconsByModifiedDate);
			arrangeByModifiedDate.AddControl(new MenuActionControl(arrangeIconsBy.MenuItems[3]));
		}

		/// <summary>
		/// Returns to column 0 ascending, matching the name default, refreshes header icons and
		/// sorts the view.
		/// </summary>
		public void ResetSorting()
		{
			SetRadioCheck(VisibleColumns.NAME);
			sorter.SetSortingColumn(0, SortOrder.Ascending);
			sorter.UpdateColumnIcons();
			view.Sort();
		}
	}
}
