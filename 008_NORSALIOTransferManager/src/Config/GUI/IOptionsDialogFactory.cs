/*
 * Builds an options dialog controller, with a flag choosing whether it is centered on screen.
 */
namespace NORSALIO.TransferManager.Config.GUI
{
	public interface IOptionsDialogFactory
	{
		IOptionsDialogController CreateOptionsDialog(bool centerOnScreen);
	}
}
