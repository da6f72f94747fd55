/*
 * Names the main, size and search panels of the status bar.
 */
namespace NORSALIO.TransferManager.Explorer.GUIControllers.THRUStatusBar
{
	enum StatusBarPanels { MAIN, SIZE, SEARCH }
}
