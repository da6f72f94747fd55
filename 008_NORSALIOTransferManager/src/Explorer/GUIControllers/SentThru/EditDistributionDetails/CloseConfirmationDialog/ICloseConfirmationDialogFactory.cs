/*
 * Supplies close-confirmation dialogs through one getter, so callers never construct one directly.
 */
namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails.CloseConfirmationDialog
{
    public interface ICloseConfirmationDialogFactory
    {
        ICloseConfirmationDialog GetCloseConfirmationDialog();
    }
}
