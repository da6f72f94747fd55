/*
 * Selects whether duplicate checks cover files, folders or both.
 */
namespace NORSALIO.TransferManager.Transfers.Download {
	public enum DuplicatesCheckMode {
		FILES_AND_FOLDERS, FILES_ONLY, FOLDERS_ONLY
	}
}
