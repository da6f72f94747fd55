/*
 * Moves a selection into a folder and reports the outcome to the given IMoveResultReceiver.
 */
using NORSALIO.Browser;
using NORSALIO.Browser.Model.THRU;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Operations
{
	public interface IPerformMove
	{
		void Move(THRUFolder folder, Selection content, IMoveResultReceiver resultReceiver);
	}
}
