/*
 * Writes information about a browser selection into the given status bar.
 */
using NORSALIO.Browser;
using System.Windows.Forms;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.THRUStatusBar
{
	public interface IStatusBarUpdater
	{
		void Update(StatusBar statusBar, Selection selection);
	}
}
