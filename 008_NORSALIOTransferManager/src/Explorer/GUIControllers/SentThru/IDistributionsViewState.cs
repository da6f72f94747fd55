/*
 * Declares storage for a list view's state, saved and restored through IExtListView. It also holds
 * a composite comparer and a flag that tells whether any state has been stored.
 */
using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.Common.GUI.Sorting;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru
{
    public interface IDistributionsViewState
    {
        void SaveListViewState(IExtListView view);

        void RestoreListViewState(IExtListView view);

        ICompositeComparer Comparer { get; set; }

        bool StateStored { get; }
    }
}
