/*
 * Extends the dialog contract so setup code can register one IOptionsPage under each OptionsTab
 * before the dialog is shown.
 */
namespace NORSALIO.TransferManager.Config.GUI
{
	public interface IOptionsDialogControllerInit : IOptionsDialogController
	{
		void AddOptionsPage(OptionsTab tab, IOptionsPage page);
	}
}
