/*
 * Resolves each edit-distribution controller interface from the service locator with one GetObject
 * call per type. It adds no checks or caching of its own, so whether a call returns a new or a
 * shared instance depends on how the locator registered that type.
 */
using NORSALIO.Framework;
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.DistributionModifications;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails
{
    public class EditDistributionDetailsControllersFactory : IEditDistributionDetailsControllersFactory
    {
        private IServiceLocator locator;

        public EditDistributionDetailsControllersFactory(IServiceLocator locator)
        {
            this.locator = locator;
        }

        public IEditDistributionDetailsController GetEditDistributionDetailsController()
        {
            return locator.GetObject<IEditDistributionDetailsController>();
        }

        public IRecipientsListViewController GetRecipientsListViewController()
        {
            return locator.GetObject<IRecipientsListViewController>();
        }

        public IAttachmentsListViewController GetAttachmentsListViewController()
        {
            return locator.GetObject<IAttachmentsListViewController>();
        }

        public IExpirationDateController GetExpirationDateController()
        {
            return locator.GetObject<IExpirationDateController>();
        }

        public IStatusBarController GetStatusBarController()
        {
            return locator.GetObject<IStatusBarController>();
        }

        public IDistributionModificationsController GetDistributionModificationsController()
        {
            return locator.GetObject<IDistributionModificationsController>();
        }
    }
}
