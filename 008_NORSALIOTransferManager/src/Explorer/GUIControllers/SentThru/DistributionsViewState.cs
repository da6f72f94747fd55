/*
 * Remembers the distributions view across a reload: the sort comparer, the focused and selected
 * distributions and the column widths. SaveListViewState records distribution Ids rather than
 * rows, so RestoreListViewState can find the same distributions among rows that were rebuilt. The
 * comparer is only held here, and the caller restores it separately.
 */
using System.Collections.Generic;
using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.Common.GUI.Sorting;
using NORSALIO.Distribution;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru
{
	/// <summary>
	/// Util class.
	/// </summary>
    public class DistributionsViewState : IDistributionsViewState
	{
		#region fields

	    /// <summary>
	    /// Widths are stored in column order and restored by position.
	    /// </summary>
	    private List<int> columnsWidths = new List<int>();
        private List<int> selectedDistroIds = new List<int>();
        /// <summary>
        /// -1 means no row was focused when the state was saved.
        /// </summary>
        private int focusedDistroId = -1;
	    /// <summary>
	    /// Stays false until the first save and is never reset.
	    /// </summary>
	    private bool stateStored;

	    #endregion

		#region Comparer

        /// <summary>
        /// Gets or sets the comparer.
        /// </summary>
        public ICompositeComparer Comparer
        {
            get
            {
                return comparer;
            }
            set
            {
                comparer = value;
            }
        }
        /// <summary>
        /// Backing field for Comparer; null until a comparer is assigned.
        /// </summary>
        private ICompositeComparer comparer;
		
		#endregion

        #region SaveListViewState cmd

        /// <summary>
        /// Saves list view state.
        /// </summary>
        public void SaveListViewState(IExtListView view)
        {
            focusedDistroId = FocusedDistroId(view);
            // The focused row's Id is saved here too, in addition to focusedDistroId.
            selectedDistroIds = SelectedDistroIds(view);
            columnsWidths = ColumnWidths(view);

            // Callers check this through StateStored before restoring, so an earlier restore finds
            // nothing and leaves the view as it is.
            stateStored = true;
        }

        #endregion

        #region RestoreListViewState cmd

        /// <summary>
        /// Resotres list view state.
        /// </summary>
        public void RestoreListViewState(IExtListView view)
        {
            // Selection is restored before the column widths; neither step depends on the other.
            RestoreSelection(view);
            RestoreColumnWidth(view);
        }

        private void RestoreColumnWidth(IExtListView view)
        {
            // Restore column widths.
            ExtColumnHeader[] currentColumns = view.ExtColumns;
            // Widths are applied only when the column count equals the saved count; otherwise
            // every width is left as it is.
            if (currentColumns.Length == columnsWidths.Count)
            {
                int widthIndex = 0;
                // Auto sizing is turned off while the saved widths are assigned and always turned
                // back on afterwards, whatever it was before.
                view.AutosizeColumns = false;
                foreach (ExtColumnHeader column in currentColumns)
                {
                    column.Width = columnsWidths[widthIndex++];
                }
                view.AutosizeColumns = true;      
            }             
        }

        private void RestoreSelection(IExtListView view)
        {
            // Restore selected ids
            foreach (IconedListViewItem item in view.Items)
            {
                IDistributionInfo distro = (IDistributionInfo)item.Tag;
                
                // The row whose Id was focused at save time gets focus and selection again.
                if (distro.Id == focusedDistroId)
                {
                    item.Focused = true;
                    item.Selected = true;
                }
                else
                {
                    // Every other row is set selected or deselected to match the saved Ids, so
                    // rows selected since the save are cleared.
                    item.Selected = selectedDistroIds.Contains(distro.Id);
                }
            }
        }
        
        #endregion

        #region Save utility methods

        /// <summary>
        /// Gets the distro id of the focused distro or -1 if none exists.
        /// </summary>
        private static int FocusedDistroId(IExtListView view)
        {
            IconedListViewItem focusedItem = view.FocusedItem;
            // The Tag is cast to IDistributionInfo, so a focused row must hold a distribution in
            // its Tag.
            if (focusedItem != null) return ((IDistributionInfo)focusedItem.Tag).Id;
            return -1;
        }

        /// <summary>
        /// Gets ids of selected distros.
        /// </summary>
        private static List<int> SelectedDistroIds(IExtListView view)
        {
            List<int> ids = new List<int>();
            IDistributionInfo distro;
            foreach (IconedListViewItem item in view.Items)
            {
                // A focused row counts as selected even if it was not. For example, with row 5
                // focused only and row 7 selected, the result is [5, 7] in row order.
                if (item.Selected || item.Focused)
                {
                    distro = (IDistributionInfo)item.Tag;
                    // Contains keeps each Id only once when two rows share an Id.
                    if (!ids.Contains(distro.Id))
                    {
                        ids.Add(distro.Id);
                    }
                }
            }
            return ids;
        }
        
        /// <summary>
        /// Gets column widths.
        /// </summary>
        private static List<int> ColumnWidths(IExtListView view)
        {
            List<int> widths = new List<int>();
            foreach (ExtColumnHeader column in view.ExtColumns)
            {
                // Widths follow the order of ExtColumns, the same order RestoreColumnWidth walks.
                widths.Add(column.Width);
            }
            return widths;
        }

        #endregion

        #region StateStored

        /// <summary>
        /// Returns true if the state has been saved at least once.
        /// <seealso cref="SaveListViewState"/>
        /// </summary>
        public bool StateStored
        {
            get
            {
                // A plain read of the flag set by SaveListViewState.
                return stateStored;
            }
        }

        #endregion
    }
}
