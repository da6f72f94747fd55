/*
 * List view helpers for distributions: build iconed items, merge data with existing items into a
 * MergeItemsResult, update items through an image list, apply selection given old and new item
 * lists, and pick a selection after deleting at an index.
 */
using System.Collections.Generic;
using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using NORSALIO.Distribution;

namespace NORSALIO.Outlook.MyDistrib
{
    public interface IDistributionsViewControllerUtil
    {
        void SetSelected(IList<IconedListViewItem> oldSelected, IList<IconedListViewItem> newData);
        void UpdateItem(IDistributionInfo data, IconedListViewItem item, IImageListAdapter imageList);
        void SelectAfterDelete(int index, IconedListViewItem[] items);
        MergeItemsResult MergeItems(IList<IDistributionInfo> data, IList<IconedListViewItem> lvItems);
        void UpdateItems(IDictionary<IDistributionInfo, IconedListViewItem> toMap, IImageListAdapter list);
        List<IconedListViewItem> CreateListViewItems(IList<IDistributionInfo> infos, IImageListAdapter il);
    }
}
