using System.Collections.Generic;
using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.Distribution;

namespace NORSALIO.Outlook.MyDistrib
{
	/// <summary>
	/// The outcome of matching new distribution data to the list's rows: rows kept for data that
	/// is still there, data that has no row yet and rows whose data is gone.
	/// </summary>
	public class MergeItemsResult
	{
		public readonly IDictionary<IDistributionInfo, IconedListViewItem> ToUpdate = new Dictionary<IDistributionInfo, IconedListViewItem>();
		public readonly IList<IDistributionInfo> ToAdd = new List<IDistributionInfo>();
		public readonly IList<IconedListViewItem> ToRemove = new List<IconedListViewItem>();
	}
}
