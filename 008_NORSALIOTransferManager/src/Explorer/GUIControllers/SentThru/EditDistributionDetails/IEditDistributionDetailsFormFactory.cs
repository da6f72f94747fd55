/*
 * Supplies the details form through a single getter.
 */
namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails
{
    public interface IEditDistributionDetailsFormFactory
    {
        IEditDistributionDetailsForm GetEditDistributionDetailsForm();
    }
}
