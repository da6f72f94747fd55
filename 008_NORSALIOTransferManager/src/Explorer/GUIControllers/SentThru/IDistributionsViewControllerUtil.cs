/*
 * Declares list-view helpers for sent distributions. They build iconed items for a batch using an
 * image list, refresh one existing item from its distribution, and reselect items from an earlier
 * selection.
 */
using System.Collections.Generic;
using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.Common.GUI.IconExtractors.ImageLists;
using NORSALIO.Distribution;
using NORSALIO.TransferManager.Distribution;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru
{
    public interface IDistributionsViewControllerUtil
    {
        List<IconedListViewItem> CreateListViewItems(IList<ISentDistribution> distributions,
            IImageListAdapter imageList);

        void UpdateItem(ISentDistribution distro,
            IconedListViewItem item,
            IImageListAdapter imageList);

        void RestoreSelection(IList<IconedListViewItem> allItems,
            IList<IconedListViewItem> selected);
    }
}
