/*
 * A comparer whose direction can be flipped at run time: Compare checks CanCompare, passes the
 * pair to the subclass's DoCompare and negates the result when SortOrder is Descending. Pairs it
 * cannot compare count as equal, so they keep whatever order the sort gives them.
 */
using System.Collections;
using System.Windows.Forms;

namespace NORSALIO.Common.GUI.Sorting
{
    /// <summary>
    /// Provides interface for two-way comparables
    /// </summary>
    public interface ITwoWayComparer : IComparerControl, IComparer
    {
    }

    public interface IComparerControl
    {
        bool CanCompare(object x, object y);

        SortOrder SortOrder { get; set; }

        void SwitchOrder();
    }

    /// <summary>
    /// Basic implementation of two-way comparator
    /// </summary>
    public abstract class TwoWayComparerBase : ITwoWayComparer
    {
        /// <summary>
        /// Starts Ascending; any value other than Descending, including SortOrder.None, leaves
        /// results unchanged.
        /// </summary>
        private SortOrder sortOrder = SortOrder.Ascending;

        public abstract bool CanCompare(object x, object y);

        public virtual SortOrder SortOrder
        {
            get { return sortOrder; }
            set { sortOrder = value; }
        }

        public virtual void SwitchOrder()
        {
            // Descending becomes Ascending, and anything else, None included, becomes Descending.
            SortOrder = (SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending);
        }

        #region IComparer

        public int Compare(object x, object y)
        {
            if (CanCompare(x, y))
            {
                int result = DoCompare(x, y);
                // For example, a DoCompare result of -3, which puts x first, becomes 3 under
                // Descending, which puts y first.
                if (SortOrder == SortOrder.Descending)
                    result = -result;
                return result;
            } else
                return 0;
        }

        #endregion

        /// <summary>
        /// An internal abstract member means only types in this assembly can derive concrete
        /// comparers.
        /// </summary>
        internal abstract int DoCompare(object x, object y);
    }
}
