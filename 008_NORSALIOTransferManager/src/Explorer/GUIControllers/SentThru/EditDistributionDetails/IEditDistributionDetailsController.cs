/*
 * Declares the controller that edits one sent distribution. It returns local modification info for
 * any distribution, closes with a bool result, and is told when an update completes and when a new
 * expiration date is set.
 */
using NORSALIO.Common;
using NORSALIO.Distribution;
using NORSALIO.TransferManager.Distribution;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails
{
    public interface IEditDistributionDetailsController
    {
        void Edit(ISentDistribution distro);

        LocalModificationsInfo GetLocalModificationsInfo(IDistributionInfo distro);

        bool Close();

        void UpdateComplete();

        void SetExpirationDate(UniversalDateTime expireTime);
    }
}
