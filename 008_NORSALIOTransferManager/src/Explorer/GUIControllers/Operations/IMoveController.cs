using NORSALIO.Browser;
using NORSALIO.TransferManager.Explorer.GUIControllers.Tree;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Operations
{
	/// <summary>
	/// Moves the selected content.
	/// </summary>
	public interface IMoveController
	{
		void Move(Selection content);
	}
}
