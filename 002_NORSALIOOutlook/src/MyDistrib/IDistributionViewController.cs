/*
 * Drives an ExtListView of distributions: replace the whole list, update or remove one item, save
 * and restore view state, read the selected distribution and select the first one.
 */
using System.Collections.Generic;
using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.Distribution;

namespace NORSALIO.Outlook.MyDistrib
{
    public interface IDistributionViewController
    {
        ExtListView ListView { get; set; }

        IDistributionInfo SelectedDistro { get; }

        void UpdateList(IList<IDistributionInfo> infos);
        void UpdateItem(IDistributionInfo info);
        void RemoveItem(IDistributionInfo info);
        
        void SaveState();
        void RestoreState();

        void SelectFirstDistro();
    }
}
