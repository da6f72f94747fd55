/*
 * Removal confirmation that displays no window and returns Yes, letting removal go ahead
 * unprompted.
 */
using System.Windows.Forms;

namespace NORSALIO.TransferManager.Transfers.Common.GUI
{
	internal class DummyRemoveActiveItemsDialog : IRemoveActiveItemsDialog
	{

        public DialogResult Show(IWin32Window parent)
        {
            return DialogResult.Yes;
        }
	}
}
