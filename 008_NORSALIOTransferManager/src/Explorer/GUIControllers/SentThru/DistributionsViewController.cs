using System.Collections.Generic;
using System.Windows.Forms;
using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using NORSALIO.Common.GUI.Sorting;
using NORSALIO.Common.Utils;
using NORSALIO.TransferManager.Distribution;
using NORSALIO.TransferManager.Distribution.Sorting;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru
{
    /// <summary>
    /// DistributionsViewController class. Represents a set of distributions in the GUI.
    /// </summary>
    public class DistributionsViewController : IDistributionsViewController
    {
        #region fields

        /// <summary>
        /// Comparer factory.
        /// </summary>
        private readonly ITwoWayComparerFactory comparerFactory;

        /// <summary>
        /// View controller util.
        /// </summary>
        private IDistributionsViewControllerUtil util;

        /// <summary>
        /// Distributions view state.
        /// </summary>
        private readonly IDistributionsViewState state;
        
        /// <summary>
        /// A list view that represents distributions.
        /// </summary>
        private ExtListView listView = null;

        /// <summary>
        /// List view sorter.
        /// </summary>
        private ListViewSorter sorter = null;

        #endregion

        #region constructor

        /// <summary>
        /// Initializes the object with the specified parameters.
        /// </summary>
        /// <param name="comparerFactory">Provides sorting functionality for the distribution view.</param>
        /// <param name="util">Util class.</param>
        /// <param name="state">Distributions view state instance.</param>
        public DistributionsViewController(ITwoWayComparerFactory comparerFactory, IDistributionsViewControllerUtil util, IDistributionsViewState state)
        {
            // The factory is kept so that every sorter built later, including one rebuilt from a
            // restored comparer, registers the same per-column comparers.
            this.comparerFactory = comparerFactory;
            this.util = util;
            this.state = state;
        }

        #endregion

        #region ActiveDistro

        /// <summary>
        /// Returns the active distribution if such exists; otherwise, returns null.
        /// </summary>
        public ISentDistribution ActiveDistro
        {
            get
            {
                // The focused item wins over the selection, so with several rows selected the
                // active distribution is the one under the keyboard cursor.
                if (listView.FocusedItem != null)
                {
                    return GetData(listView.FocusedItem);
                }
                // Reached when nothing has focus, for example right after a selection was set in
                // code; the first selected item then stands in.
                if (listView.SelectedCount > 0)
                {
                    return GetData(listView.SelectedItems[0]);
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the currently selected distributions.
        /// </summary>
        public List<ISentDistribution> SelectedDistros
        {
            get
            {
                return new List<IconedListViewItem>(listView.SelectedItems).ConvertAll<ISentDistribution>(GetData);
            }
        }

        #endregion

        #region IDistributionsViewController Members

        #region IDistributionsView<ISentDistribution> Memebrs

        /// <summary>
        /// Invoked when distributions have been added.
        /// </summary>
        /// <param name="distributions">Added distributions.</param>
        public void Add(IList<ISentDistribution> distributions)
        {
            try
            {
                listView.SuspendLayout();

                // The selection is captured before the new items go in, because sorting reorders
                // the rows and the old selection would otherwise be lost or end up on other rows.
                List<IconedListViewItem> selection = new List<IconedListViewItem>(listView.SelectedItems);
                
                // Items are appended unsorted and only sorted afterwards; an empty batch skips
                // both the sort and the selection restore.
                listView.AddItems(util.CreateListViewItems(distributions, listView.ImageList));
                
                if (distributions.Count != 0)
                {
                    listView.Sort();
                    // Selection is matched by the distribution object kept in each item's Tag, so
                    // only the previously selected items come back selected.
                    util.RestoreSelection(listView.Items, selection);
                }
            }
            finally
            {
                listView.ResumeLayout();
            }
            
            // This runs after ResumeLayout so the new rows exist; it gives the view a default
            // selection when nothing was active, for example on the first load.
            if (ActiveDistro == null)
            {
                SelectFirstDistro();
            }
        }

        /// <summary>
        /// Invoked when distributions have been removed.
        /// </summary>
        /// <param name="distributions">Removed distributions.</param>
        public void Remove(IList<ISentDistribution> distributions)
        {
            try
            {
                listView.SuspendLayout();

                // remove each distibution
                foreach (ISentDistribution info in distributions)
                {
                    // A distribution that is no longer listed is skipped rather than treated as an
                    // error, so removing the same one twice does no harm.
                    IconedListViewItem item = FindItem(info);
                    if (item != null)
                    {
                        listView.RemoveItem(item);
                    }
                }
            }
            finally
            {
                listView.ResumeLayout();
            }

            // Restore focus.
            if (listView.FocusedItem != null)
            {
                // Removing rows can leave the focused row unselected; it is selected again so that
                // ActiveDistro and the visible highlight stay in step.
                listView.FocusedItem.Selected = true;
            }
        }

        /// <summary>
        /// Invoked when distributions have been updated.
        /// </summary>
        /// <param name="distributions">Updated distributions.</param>
        public void Update(IList<ISentDistribution> distributions)
        {
            try
            {
                listView.SuspendLayout();

                // update each item
                foreach (ISentDistribution info in distributions)
                {
                    IconedListViewItem item = FindItem(info);
                    if (item != null)
                    {
                        // Unknown distributions are ignored here; updates never add rows, which
                        // only Add does.
                        util.UpdateItem(info, item, listView.ImageList);
                    }
                }
            }
            finally
            {
                listView.ResumeLayout();
            }
        }

        /// <summary>
        /// Invoked when a distribution could not be updated.
        /// </summary>
        /// <param name="errorArgs"></param>
        public void Error(NORSALIO.Distribution.DistributionErrorArgs<ISentDistribution> errorArgs)
        {
        }
       
        #endregion

        #region ListView

        /// <summary>
        /// Finds <c>NORSALIODistribution</c> specified by the distro.
        /// </summary>
        private IconedListViewItem FindItem(ISentDistribution info)
        {
            return listView.FindItem(delegate(IconedListViewItem listViewItem)
            {
                // Rows are matched by Id, not by reference, so an updated instance of a
                // distribution still finds its existing row.
                return info.Id == GetData(listViewItem).Id;
            });
        }

        /// <summary>
        /// Gets or sets the list view.
        /// </summary>
        public ExtListView ListView
        {
            get
            {
                return listView;
            }
            set
            {
                // The list view may be assigned only once; the sorter is bound to that one view
                // and would be left on the old one if it were replaced.
                System.Diagnostics.Debug.Assert(listView == null);

                listView = value;

                // Remove any listview sorters from item comparers
                RemoveSorter();
                // Create a new one.
                sorter = CreateSorter(listView);
            }
        }
        
        #endregion

        #region SaveState / RestoreState

        /// <summary>
        /// Saves the current view state.
        /// </summary>
        public void SaveState()
        {
            // The comparer is stored by reference together with focus, selection and widths, so
            // the sort order survives a later RestoreState.
            state.Comparer = Comparer;
            state.SaveListViewState(listView);
        }

        /// <summary>
        /// Restores a previously saved state (if it exists) to the current view.
        /// </summary>
        public void RestoreState()
        {
            // If there is a stored view state, then restore it.
            if (state.StateStored)
            {
                // Restore comparer (sorter).
                Comparer = state.Comparer;
                // Restore view state.
                state.RestoreListViewState(listView);
            }

            // If there are no sorting column, then sort on date sent (bof node sent)
            ExtColumnHeader columnDateTimeSent = listView.ExtColumns[DistributionListViewColumnIds.SENT_IDX];
            // The default is descending by date sent, newest first, applied only when no column
            // sort was restored and the date column exists.
            if (sorter.Comparer.Comparers.Count == 0 && columnDateTimeSent != null)
            {
                // Sort the view. Update image indices.
                sorter.SetSortingColumn(columnDateTimeSent.Index, SortOrder.Descending);
            }
            // Update the icons of sorting columns.
            sorter.UpdateColumnIcons();
            // Sort the view.
            listView.Sort();
        }

        #endregion

        #region FirstDsitro, AllDistros, SelectDistro

        /// <summary>
        /// Selects the first distro in the view.
        /// </summary>
        public void SelectFirstDistro()
        {
            IconedListViewItem[] items = listView.Items;
            if (items.Length > 0)
            {
                IconedListViewItem item = items[0];
                item.Selected = true;
                item.Focused = true;
            }
        }

        /// <summary>
        /// Selects all distros in the view.
        /// </summary>
        public void SelectAllDistros()
        {
            foreach (IconedListViewItem item in listView.Items)
            {
                item.Selected = true;
            }
        }

        /// <summary>
        /// Invert selection.
        /// </summary>
        public void InvertSelection()
        {
            foreach (IconedListViewItem item in listView.Items)
            {
                item.Selected = !item.Selected;
            }
        }

        /// <summary>
        /// Determines is one of the distribution selected and satisfies the specified predicate.
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public bool IsSelectedDistro(System.Predicate<ISentDistribution> predicate)
        {
            NORSALIOAssert.NotNull(predicate, "predicate");
            return System.Array.Find(listView.SelectedItems,
                delegate(IconedListViewItem item) 
                { 
                    return predicate(GetData(item)); 
                }) != null;
        }

        #endregion

        #region SetFocus

        /// <summary>
        /// Sets focus to the view.
        /// </summary>
        public void SetFocus()
        {
            listView.Focus();
        }

        #endregion

        #endregion

        #region Sorting 

        /// <summary>
        /// Gets or sets the comparer which sorts the distributions.
        /// </summary>
        private ICompositeComparer Comparer
        {
            get
            {
                // Null is returned while no list view has been assigned, because the sorter is
                // created only with the view.
                return sorter != null ? sorter.Comparer : null;
            }
            set
            {
                // Remove current sorter.
                RemoveSorter();
                // Create a new sorter using comparers from the specified comparer
                if (listView != null)
                {
                    // Setting the comparer always throws away the old sorter; without a list view
                    // no new one is built and sorting stays off until ListView is set.
                    sorter = CreateSorter(listView, value);
                }
            }
        }

        #endregion
        
        #region utility methods

        #region sorter

        /// <summary>
        /// Removes the current list view sorter (if any) and resets the comparer.
        /// </summary>
        private void RemoveSorter()
        {
            if (sorter != null)
            {
                // The sorter is disposed so it detaches from the view; otherwise two sorters could
                // react to column clicks.
                sorter.Dispose();
                sorter = null;
            }
        }

        #endregion

        #region various

        /// <summary>
        /// Gets <c>NORSALIODistribution</c> object stored as tag in the specified item.
        /// </summary>
        private static ISentDistribution GetData(IconedListViewItem item)
        {
            // Every item's Tag holds its distribution; UpdateItem sets it, and this cast fails for
            // any item added some other way.
            return (ISentDistribution)item.Tag;
        }

        /// <summary>
        /// Creates a default sorter (date sent).
        /// </summary>
        private ListViewSorter CreateSorter(ExtListView view)
        {
            ListViewSorter viewSorter = new ListViewSorter(view, view.AscendingSortingIconIndex, view.DescendingSortingIconIndex);
            // Create comparers for columns that can be sorted.
            CreateComparers(viewSorter, view);
            return viewSorter;
        }

        /// <summary>
        /// Creates a customized sorter using the specified comparer.
        /// </summary>
        private ListViewSorter CreateSorter(ExtListView view, ICompositeComparer comparer)
        {
            ListViewSorter viewSorter = new ListViewSorter(view, comparer, view.AscendingSortingIconIndex, view.DescendingSortingIconIndex);
            // Create comparers for columns that can be sorted.
            CreateComparers(viewSorter, view);
            return viewSorter;
        }

        /// <summary>
        /// Creates comparer object for visible columns that are sortable.
        /// </summary>
        private void CreateComparers(ListViewSorter lvSorter, IExtListView view)
        {
            List<int> sortableColumns = DistributionListViewColumnIds.Columns;
            // Create comparer objects for each column.
            foreach (ExtColumnHeader column in view.ExtColumns)
            {
                // Only columns listed in DistributionListViewColumnIds.Columns get a comparer, so
                // clicking any other column header does not sort.
                if (sortableColumns.Contains(column.Index))
                {
                    ITwoWayComparer comparer = comparerFactory.CreateComparer(column.Index);
                    lvSorter.RegisterComparer(column.Index, comparer);
                }
            }
        }
        
        #endregion
        
        #endregion
    }
}
