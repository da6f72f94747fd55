/*
 * Maps each sortable column of the distribution list to a comparer type, and hands out a new
 * comparer for that column, wrapped so it compares list view items.
 */
using System;
using System.Collections;
using NORSALIO.Common.GUI.Sorting;

namespace NORSALIO.TransferManager.Distribution.Sorting
{
    /// <summary>
    /// Factory, that returns additional comparers.
    /// </summary>
    public class DistributionLVComparerFactory : ITwoWayComparerFactory
    {
        /// <summary>
        /// Static field initializers run before this body, so the table already exists when it is
        /// filled.
        /// </summary>
        static DistributionLVComparerFactory()
        {
            comparers[DistributionListViewColumnIds.COLLECTED_IDX] = typeof(SimpleComparer<int>);
            comparers[DistributionListViewColumnIds.LOCKED_IDX] = typeof(SimpleComparer<int>);
            comparers[DistributionListViewColumnIds.TO_IDX] = typeof(SimpleComparer<string>);
            comparers[DistributionListViewColumnIds.SUBJECT_IDX] = typeof(SimpleComparer<string>);
            comparers[DistributionListViewColumnIds.SENT_IDX] = typeof(DateTwoWayComparer);
            comparers[DistributionListViewColumnIds.EXPIRED_IDX] = typeof(SimpleComparer<int>);
            comparers[DistributionListViewColumnIds.EXPIRES_IDX] = typeof(DateTwoWayComparer);
        }

        private static System.Collections.IDictionary comparers = new Hashtable();       

        /// <summary>
        /// Creates comparer for the specified column
        /// </summary>
        /// <param name="columnIdx">The column index</param>
        /// <returns>Comparer for the specified column</returns>
        public ITwoWayComparer CreateComparer(int columnIdx)
        {
            // Columns missing from the table, such as index 0, yield null and are rejected.
            Type comparerType = comparers[columnIdx] as Type;
            if (comparerType == null)
                throw new ArgumentException("Invalid column index");

            // A fresh comparer is created by reflection on each call, which needs a public
            // parameterless constructor. It is bound to the column index so the item comparer
            // knows which cell to read.
            return CreateListViewItemComparer(columnIdx, (ITwoWayComparer)Activator.CreateInstance(comparerType));
        }

        private static ITwoWayComparer CreateListViewItemComparer(int columnIdx, ITwoWayComparer comparer)
        {
            return new DistributionsListViewItemComparer(comparer, columnIdx);
        }
    }
}
