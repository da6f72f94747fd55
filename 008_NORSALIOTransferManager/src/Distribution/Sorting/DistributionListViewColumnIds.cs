using NORSALIO.Common.CollectionUtils;
using System.Collections.Generic;

namespace NORSALIO.TransferManager.Distribution.Sorting
{
	/// <summary>
	/// Indexes start at 1; column 0 has no comparer and cannot be sorted. They must match the
	/// column order in the list view.
	/// </summary>
	public class DistributionListViewColumnIds
	{
        /// <summary>
        /// Whether the distribution is collected(At/To).
        /// </summary>
        public const int COLLECTED_IDX = 1;

        /// <summary>
        /// Whether the distribution is Locked.
        /// </summary>
        public const int LOCKED_IDX = 2;

        /// <summary>
        /// To list view column index
        /// </summary>
        public const int TO_IDX = 3;

        /// <summary>
        /// Subject list view column index
        /// </summary>
        public const int SUBJECT_IDX = 4;

        /// <summary>
        /// Sent list view column index
        /// </summary>
        public const int SENT_IDX = 5;

        /// <summary>
        /// Whether the distribution is expired.
        /// </summary>
        public const int EXPIRED_IDX = 6;

        /// <summary>
        /// Expires list view column index
        /// </summary>
        public const int EXPIRES_IDX = 7;

        public static List<int> Columns
        {
            get
            {
                // Returns a new list on each access, in column order.
                return New.List<int>(COLLECTED_IDX, LOCKED_IDX, TO_IDX, SUBJECT_IDX, SENT_IDX, EXPIRED_IDX, EXPIRES_IDX);
            }
        }
	}
}
