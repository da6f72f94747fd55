/*
 * Creates a renamer bound to a single folder name or file name, one method per kind.
 */
namespace NORSALIO.TransferManager.Transfers.Download {
	public interface IDuplicateFileRenamerFactory {
		IDuplicateFileRenamer GetRenamerForFolder(string folderName);
		IDuplicateFileRenamer GetRenamerForFile(string fileName);
	}
}
