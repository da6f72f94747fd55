/*
 * Contract for opening the options dialog on a chosen OptionsTab.
 */
namespace NORSALIO.TransferManager.Config.GUI
{
	public interface IOptionsDialogController
	{
		void Show(OptionsTab tab);
	}
}
