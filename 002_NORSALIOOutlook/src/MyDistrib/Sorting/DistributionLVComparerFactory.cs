/*
 * Maps each distributions list column id to a comparer type and wraps a new instance in a
 * DistributionsListViewItemComparer bound to that column. Int comparers serve the collected,
 * modified, locked and expired icon columns. String comparers serve To and Subject, and
 * DateTwoWayComparer serves Sent and Expires.
 */
using System;
using System.Collections.Generic;

using NORSALIO.Outlook.Common;
using NORSALIO.Distribution;
using NORSALIO.Common.GUI.Sorting;

namespace NORSALIO.Outlook.MyDistrib.Sorting {
	/// <summary>
	/// Factory for creating comparers for a specified column in the distributions list view.
	/// </summary>
	public class DistributionLVComparerFactory : ITwoWayComparerFactory {
    static DistributionLVComparerFactory() {
      comparers.Add(DistributionListViewColumnIds.COLLECTED_IDX, typeof(SimpleComparer<int>));
      comparers.Add(DistributionListViewColumnIds.MODIFIED_IDX, typeof(SimpleComparer<int>));
      comparers.Add(DistributionListViewColumnIds.LOCKED_IDX, typeof(SimpleComparer<int>));
      comparers.Add(DistributionListViewColumnIds.TO_IDX, typeof(SimpleComparer<string>));
      comparers.Add(DistributionListViewColumnIds.SUBJECT_IDX, typeof(SimpleComparer<string>));
      comparers.Add(DistributionListViewColumnIds.SENT_IDX, typeof(DateTwoWayComparer));
      comparers.Add(DistributionListViewColumnIds.EXPIRED_IDX, typeof(SimpleComparer<int>));
      comparers.Add(DistributionListViewColumnIds.EXPIRES_IDX, typeof(DateTwoWayComparer));
    }

    #region ITwoWayComparerFactory Members

    public ITwoWayComparer CreateComparer(int columnIdx) {
      // Hashtable returns null for a missing key, so an unknown id such as 0 raises
      // ArgumentException.
      Type comparerType = comparers[columnIdx] as Type;

      if (comparerType == null)
        throw new System.ArgumentException("Invalid column index");

      // Every call creates its own comparer instance through Activator, which needs a
      // parameterless constructor on each registered type.
      return CreateListViewItemComparer(columnIdx, (ITwoWayComparer)Activator.CreateInstance(comparerType));
    }

    #endregion

    private ITwoWayComparer CreateListViewItemComparer(int columnIdx, ITwoWayComparer comparer) {
      return new DistributionsListViewItemComparer(comparer, columnIdx);
    }

    private static System.Collections.IDictionary comparers = new System.Collections.Hashtable();
	}
}
