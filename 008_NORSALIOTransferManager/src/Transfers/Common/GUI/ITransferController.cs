/*
 * Transfer controller that Init wires to the form, the transfer display and actions; it fills an
 * item's context menu, reports whether a dialog is displayed and is disposable.
 */
using System;
using System.Windows.Forms;
using NORSALIO.Common.GUI.Actions;

namespace NORSALIO.TransferManager.Transfers.Common.GUI
{
	public interface ITransferController : IDisposable
	{
		void Init(ITransferManagerForm tmForm, ITransferDisplay transferDisplay, Actions actions);
		void FillContextMenu(ListViewItem item, ContextMenu menu);

		bool DlgDisplayed { get; }
	}
}
