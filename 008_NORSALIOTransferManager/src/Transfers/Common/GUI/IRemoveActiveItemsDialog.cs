/*
 * Shows a dialog owned by a parent window and returns its DialogResult.
 */
using System.Windows.Forms;

namespace NORSALIO.TransferManager.Transfers.Common.GUI
{
	public interface IRemoveActiveItemsDialog
	{
		DialogResult Show(IWin32Window parent);
	}
}
