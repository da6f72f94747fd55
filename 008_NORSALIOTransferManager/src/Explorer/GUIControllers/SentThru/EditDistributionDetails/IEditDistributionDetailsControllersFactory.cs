/*
 * Supplies the parts of the distribution details editor, one getter for each kind. It returns the
 * main details controller and the recipient list, attachment list, expiration date, status bar and
 * modifications controllers.
 */
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.DistributionModifications;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails
{
    public interface IEditDistributionDetailsControllersFactory
    {
        IEditDistributionDetailsController GetEditDistributionDetailsController();

        IRecipientsListViewController GetRecipientsListViewController();

        IAttachmentsListViewController GetAttachmentsListViewController();
        IExpirationDateController GetExpirationDateController();
        IStatusBarController GetStatusBarController();
        IDistributionModificationsController GetDistributionModificationsController();
    }
}
