/*
 * Sorts a ListView by the column the user clicks. Per-column comparers are registered in the
 * sorter's own dictionary. The active ones live in the composite comparer installed as the
 * ListView's item sorter. A click moves the column's comparer into the active set or flips its
 * order, refreshes the header arrows and resorts. Holding Shift adds the column as a further key
 * instead of replacing the others.
 */
using System.Windows.Forms;
using System.Collections;
using System;
using NORSALIO.Common.Utils;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Platform;
using log4net;
using System.Collections.Generic;

namespace NORSALIO.Common.GUI.Sorting
{
	public class ListViewSorter : IDisposable
	{
    	private Dictionary<int, ITwoWayComparer> comparers = new Dictionary<int, ITwoWayComparer>();

        public ListViewSorter(ListView listView, int ascIconIdx, int descIconIdx)
            : this(listView, new CompositeComparer(), ascIconIdx, descIconIdx) {
        }

        private ListView listView;
        private ICompositeComparer comparer;

		private int descIconIdx;
        private int ascIconIdx;

        public ListViewSorter(ListView listView, ICompositeComparer comparer, int ascIconIdx, int descIconIdx)
		{
            this.comparer = comparer;
        	// Comparers returns a copy, so later registrations go only into this dictionary and
        	// take effect only once their column is chosen.
        	this.comparers = comparer.Comparers;
			this.listView = listView;
			// Assigning ListViewItemSorter makes the ListView call the composite comparer with its
			// items.
			listView.ListViewItemSorter = comparer;	
			listView.ColumnClick += new ColumnClickEventHandler(OnColumnClick);
			this.ascIconIdx = ascIconIdx;
			this.descIconIdx = descIconIdx;
		}

		private void OnColumnClick(object sender, ColumnClickEventArgs e)
        {
            ColumnHeader header = listView.Columns[e.Column];
            SortBy(header.Index);
		}

        public void SortBy(int colIdx)
        {
            UpdateComparer(colIdx, IsShiftPressed());
            UpdateColumnIcons();
            listView.Sort();
        }

        protected virtual bool IsShiftPressed()
        {
            return Keyboard.IsShiftPressed;
        }
        
        public void Dispose()
		{
		}

        public ICompositeComparer Comparer {
            get { return comparer; }
        }

		public void RegisterComparer(int colIdx, ITwoWayComparer comparerToRegister)
		{
            NORSALIOAssert.ArgumentAssert(colIdx >= 0, "colIdx");
            NORSALIOAssert.ArgumentNotNull(comparerToRegister, "comparerToRegister");

			// A second registration for the same column is ignored.
			if (!comparers.ContainsKey(colIdx))
				comparers.Add(colIdx, comparerToRegister);
		}

        public void SetSortingColumn(int colIdx, SortOrder sortOrder)
        {
            NORSALIOAssert.ArgumentAssert(colIdx >= 0, "colIdx");

            // Sets an explicit order without toggling and makes this column the only key. It
            // neither resorts the list nor refreshes the icons.
            ITwoWayComparer comparerForColumn = GetComparerForColumn(colIdx);
            if (comparerForColumn != null) {
                comparerForColumn.SortOrder = sortOrder;
                comparer.RemoveAll();
                comparer.AddComparer(colIdx, comparerForColumn);
            }
        }

        public void UpdateColumnIcons()
        {
            ListViewSortingUtils.SetSortingIcons(comparer, listView, ascIconIdx, descIconIdx);
        }

		private void UpdateComparer(int colIdx, bool addToExisting)
		{
            // Registered comparers are shared objects, so their order survives between clicks.
            // Clicking column 2 makes it the only key, ascending. Clicking it again flips it to
            // descending. Shift-clicking column 0 then adds column 0, ascending, next to column 2.
            ITwoWayComparer comparer = this.comparer.GetComparer(colIdx);

            if (comparer != null) {
                comparer.SwitchOrder();

			    if (!addToExisting) {
                    this.comparer.RemoveAll();
				    this.comparer.AddComparer(colIdx, comparer);			
			    }
            } else {
				comparer = GetComparerForColumn(colIdx);

			    if (comparer != null) {
                    if (!addToExisting)
                        this.comparer.RemoveAll();

				    comparer.SortOrder = SortOrder.Ascending;
                    this.comparer.AddComparer(colIdx, comparer);
			    }
            }

		}

		private ITwoWayComparer GetComparerForColumn(int colIdx)
		{
			return Map.Get(comparers, colIdx);
		}


    }
}
