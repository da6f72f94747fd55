/*
 * Picks the status bar updater that suits a given selection.
 */
using NORSALIO.Browser;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.THRUStatusBar
{
	public interface IStatusBarUpdatersRegistry
	{
		IStatusBarUpdater LookupUpdaterFor(Selection selection);
	}
}
