using System.Windows.Forms;
using NORSALIO.Common;

namespace NORSALIO.TransferManager.Transfers.Common.GUI
{
	/// <summary>
	/// Asks whether the active items in the message may be interrupted.
	/// </summary>
	public class RemoveActiveItemsDialog : IRemoveActiveItemsDialog
	{
		private readonly string message;

		public RemoveActiveItemsDialog(string message)
		{
			this.message = message;
		}

		public DialogResult Show(IWin32Window parent)
		{
			return NORSALIO.Common.Show.Confirm(parent, message, "Warning!");
		}
	}
}
