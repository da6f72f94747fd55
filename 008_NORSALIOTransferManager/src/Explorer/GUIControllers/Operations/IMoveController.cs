/*
 * Starts moving the items of a browser selection.
 */
using NORSALIO.Browser;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Operations
{
	public interface IMoveController
	{
		void Move(Selection content);
	}
}
