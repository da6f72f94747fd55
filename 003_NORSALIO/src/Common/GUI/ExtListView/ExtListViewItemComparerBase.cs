/*
 * Adapts the two-way comparer to list items: a comparison runs only when both objects are
 * IconedListViewItem, and subclasses supply the order in CompareItems, which the base negates for
 * Descending.
 */
using NORSALIO.Common.GUI.Sorting;

namespace NORSALIO.Common.GUI.ExtListView
{
    /// <summary>
    /// Provides basic implementation of two-way comparator for the items of IListViewEx
    /// </summary>
    public abstract class ExtListViewItemComparerBase : TwoWayComparerBase
    {
        #region TwoWayComparerBase members
        
        public override bool CanCompare(object x, object y)
        {
            // Any other pair, including null on either side, is not compared, so Compare returns
            // 0.
            return y is IconedListViewItem && x is IconedListViewItem;
        }

        internal override int DoCompare(object x, object y)
        {
            return CompareItems((IconedListViewItem)x, (IconedListViewItem)y);
        }

        #endregion

        protected abstract int CompareItems(IconedListViewItem x, IconedListViewItem y);
    }
}
