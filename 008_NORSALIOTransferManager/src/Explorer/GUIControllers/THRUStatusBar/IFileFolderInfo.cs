/*
 * Counts of files and folders, plus the total file size as a long.
 */
namespace NORSALIO.TransferManager.Explorer.GUIControllers.THRUStatusBar
{
	interface IFileFolderInfo
	{
		int FilesCount { get; }
		int FoldersCount { get; }
		long FilesSize { get; }
	}
}
