using System.Windows.Forms;
using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.Common.GUI.Sorting;
using NORSALIO.Distribution;

namespace NORSALIO.TransferManager.Distribution.Sorting
{
	/// <summary>
	/// Performs comparison operation for the AT/TO label distributions.
	/// </summary>
	public class DistributionsListViewItemComparer : ExtListViewItemComparerBase
	{
        private ITwoWayComparer comparer;
        private int column = 0;

        public DistributionsListViewItemComparer(ITwoWayComparer comparer, int column)
        {
            this.comparer = comparer;
            this.column = column;
        }

        /// <summary>
        /// Is called by the base comparer when both objects are the objects of 
        /// IconedListViewItem type.
        /// </summary>
        /// <param name="x">The first object</param>
        /// <param name="y">The second object</param>
        /// <returns>Compares the specified objects.</returns>
        protected override int CompareItems(IconedListViewItem x, IconedListViewItem y)
        {
            // Icon columns order by icon index, not by any meaning of the icon.
            if (column == DistributionListViewColumnIds.COLLECTED_IDX ||
                column == DistributionListViewColumnIds.LOCKED_IDX ||
                column == DistributionListViewColumnIds.EXPIRED_IDX)
            {
                return comparer.Compare(x.GetSubItemIconIndex(column), y.GetSubItemIconIndex(column));
            }
            else
                if (column == DistributionListViewColumnIds.TO_IDX ||
                column == DistributionListViewColumnIds.SUBJECT_IDX)
            {
                // Text columns compare the displayed subitem text.
                return comparer.Compare(x.SubItems[column].Text, y.SubItems[column].Text);
            }
            else
            {
                // Date columns read the distribution from Tag, not the displayed text.
                IDistributionInfo distributionX = x.Tag as IDistributionInfo;
                IDistributionInfo distributionY = y.Tag as IDistributionInfo;
                if (distributionX != null && distributionY != null)
                {
                    if (column == DistributionListViewColumnIds.SENT_IDX)
                    {
                        return comparer.Compare(distributionX.DateSent, distributionY.DateSent);
                    }
                    else
                        if (column == DistributionListViewColumnIds.EXPIRES_IDX)
                    {
                        return comparer.Compare(distributionX.DateExpires, distributionY.DateExpires);
                    }
                }
            }
            // Unknown columns, or items whose Tag is not an IDistributionInfo, compare as equal.
            return 0;
        }

        /// <summary>
        /// Performs valid type-checking for the specified objects. Is called from
        /// the base class.
        /// </summary>
        /// <param name="x">The first object</param>
        /// <param name="y">The second object</param>
        public override bool CanCompare(object x, object y)
        {
            // Both arguments must be IconedListViewItem for CompareItems to be used.
            return x is IconedListViewItem && y is IconedListViewItem;
        }
	}
}
