using System.Collections.Generic;
using System.Windows.Forms;

using NORSALIO.Distribution;
using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.WS;
using NORSALIO.Common.GUI.Sorting;

namespace NORSALIO.Outlook.MyDistrib.Sorting {
	/// <summary>
  /// Comparer for ListViewItem supplies one of comparers for columns and
  /// extracts values which have to be compared
	/// </summary>
  public class DistributionsListViewItemComparer : ExtListViewItemComparerBase {
    /// <summary>
    /// comparer must match the value type of column, as DistributionLVComparerFactory pairs them.
    /// </summary>
    public DistributionsListViewItemComparer(ITwoWayComparer comparer, int column) {
      this.comparer = comparer;
      this.column = column;
    }

    protected override int CompareItems(IconedListViewItem x, IconedListViewItem y) {
      // Return append order comparing for all columns exept enlisted
      
      // Icon extracted values
      if (column == DistributionListViewColumnIds.COLLECTED_IDX || 
        column == DistributionListViewColumnIds.LOCKED_IDX || 
        column == DistributionListViewColumnIds.EXPIRED_IDX ||
        column == DistributionListViewColumnIds.MODIFIED_IDX
        ) {

        // These columns show only an icon, so the icon index is the sort value.
        return comparer.Compare(x.GetSubItemIconIndex(column),
          y.GetSubItemIconIndex(column));
      }
      // View extracted values 
      if (column == DistributionListViewColumnIds.TO_IDX ||
        column == DistributionListViewColumnIds.SUBJECT_IDX) {
        // Text columns are compared by their displayed text.
        return comparer.Compare(x.SubItems[column].Text, y.SubItems[column].Text);
      }
      // Other values
      IDistributionInfo xdi = x.Tag as IDistributionInfo;
      IDistributionInfo ydi = y.Tag as IDistributionInfo;

      // SENT and EXPIRES read dates from the Tag. If either Tag is not an IDistributionInfo, or
      // the column is not listed, the items compare as equal.
      if (xdi != null && ydi != null) {
        // IDistributionInfo properties are the exceptions here
        if (column == DistributionListViewColumnIds.SENT_IDX) {
          return comparer.Compare(xdi.DateSent, ydi.DateSent);
        }
        else if (column == DistributionListViewColumnIds.EXPIRES_IDX) {
          return comparer.Compare(xdi.DateExpires, ydi.DateExpires);
        }
      }
      return 0;
    }
  	
    /// <summary>
    /// Only pairs of IconedListViewItem are compared.
    /// </summary>
    public override bool CanCompare(object x, object y) {
      return x is IconedListViewItem && y is IconedListViewItem;
	  }

    private ITwoWayComparer comparer;
    private int column = 0;
	}
}
