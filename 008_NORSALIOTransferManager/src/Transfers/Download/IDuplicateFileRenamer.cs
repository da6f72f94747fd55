/*
 * Yields a replacement name from the name its factory was given.
 */
namespace NORSALIO.TransferManager.Transfers.Download {
	public interface IDuplicateFileRenamer {
		string GetNewName();
	}
}
