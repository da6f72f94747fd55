/*
 * Creates IRenamer instances for rename handling.
 */
namespace NORSALIO.TransferManager.Explorer.GUIControllers.Operations
{
	public interface IRenamerFactory
	{
		IRenamer CreateRenamer();
	}
}
