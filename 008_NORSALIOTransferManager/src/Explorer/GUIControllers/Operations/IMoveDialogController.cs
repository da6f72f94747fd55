/*
 * Dialog for choosing a destination folder for a selection, which hands the move to an
 * IPerformMove and exposes the chosen folder and its browser.
 */
using NORSALIO.Browser;
using NORSALIO.Browser.Model;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Operations
{
	public interface IMoveDialogController
	{
		IBrowserFacade Explorer { get; }
		IFolder SelectedFolder { get; }
		void ShowDialog(Selection content, IPerformMove mover);
	}
}
