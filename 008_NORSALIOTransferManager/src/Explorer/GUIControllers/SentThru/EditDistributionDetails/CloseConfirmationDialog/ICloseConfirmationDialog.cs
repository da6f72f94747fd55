/*
 * Declares a confirmation dialog that is shown over an owner window and returns a WinForms
 * DialogResult.
 */
using System.Windows.Forms;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails.CloseConfirmationDialog
{
    public interface ICloseConfirmationDialog
    {
        DialogResult ShowDialog(IWin32Window owner);
    }
}
