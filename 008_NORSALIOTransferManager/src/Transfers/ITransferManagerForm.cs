/*
 * Transfer manager form contract: the controls linked to an action kind, the visible tab and the
 * owning window, switching tabs, and a TabSwitch event carrying a tab.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NORSALIO.Common.GUI;

namespace NORSALIO.TransferManager.Transfers
{
	public interface ITransferManagerForm
	{
		IList<IActionControl> GetControlsForAction(TmActionKind kind);

		TransferManagerFormTab VisibleTab { get; }

		IWin32Window Window { get; }

		event Action<TransferManagerFormTab> TabSwitch;

		void SwitchToTab(TransferManagerFormTab tab);
	}
}
