/*
 * Tray icon actions: show or hide, options and exit.
 */
namespace NORSALIO.TransferManager.Transfers
{
	public enum TmTrayIconAction { SHOW_HIDE, OPTIONS, EXIT }
}
