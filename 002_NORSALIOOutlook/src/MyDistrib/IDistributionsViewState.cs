/*
 * Saves and restores an IExtListView's state, holding a composite sort comparer and a StateStored
 * flag.
 */
using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.Common.GUI.Sorting;

namespace NORSALIO.Outlook.MyDistrib
{
    public interface IDistributionsViewState
    {
        void SaveListViewState(IExtListView view);
        void RestoreListViewState(IExtListView view);

        ICompositeComparer Comparer { get; set; }

        bool StateStored { get; }
    }
}
