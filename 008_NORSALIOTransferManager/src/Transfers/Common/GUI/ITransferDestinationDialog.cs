/*
 * Destination dialog: set its description and root special folder, show it, and read the selected
 * paths.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NORSALIO.TransferManager.Transfers.Common.GUI
{
	public interface ITransferDestinationDialog
	{
		DialogResult Show();

		IList<string> SelectedItems { get; }

		string Description { set; }

		Environment.SpecialFolder RootFolder { set; }
	}
}
