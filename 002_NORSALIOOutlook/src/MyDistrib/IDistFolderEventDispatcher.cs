/*
 * Distribution folder event hub: Update, ErrorUpdating, ReloadDistributionInfo, EditDistribution
 * and RefreshCache each sit beside an event taking the same argument types, plus a write-only
 * OnScreen flag and a bool PreviewPaneVisibilityChanged event.
 */
using System;
using NORSALIO.Common.Utils;
using NORSALIO.Distribution;

namespace NORSALIO.Outlook.MyDistrib
{
    public interface IDistFolderEventDispatcher
    {
        void Update(IDistributionInfo info);
        void ErrorUpdating(IDistributionInfo info, string errorMessage);

        bool OnScreen { set; }

        void ReloadDistributionInfo();

        void EditDistribution();

        void RefreshCache();

        event Action<IDistributionInfo> UpdateSuccess;
        event BinaryAction<IDistributionInfo, string> UpdateError;
        event Action<bool> PreviewPaneVisibilityChanged;

        event NoArgsAction ReloadDistributionSignaled;

        event NoArgsAction EditDistributionSignaled;

        event NoArgsAction RefreshCacheSignaled;
    }
}
