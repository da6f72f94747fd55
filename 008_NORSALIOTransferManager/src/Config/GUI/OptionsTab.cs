/*
 * The three tabs of the options dialog that pages and Show calls refer to.
 */
namespace NORSALIO.TransferManager.Config.GUI
{
	public enum OptionsTab { GENERAL_TAB, DOWNLOAD_TAB, UPLOAD_TAB }
}
