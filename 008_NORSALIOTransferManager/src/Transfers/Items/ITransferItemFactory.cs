/*
 * Builds upload and download transfer items bound to a server and to the queue they belong to.
 * Folder and file creators take explicit ids, paths and sizes, while the general creators take
 * either a local path or a download task and return a plain ITransferItem.
 */
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Common.Queue;
using NORSALIO.TransferManager.Transfers.Download;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Transfers.Items {
	public interface ITransferItemFactory {
		IFolderTransferItem CreateFolderUploadItem(IServerKey server, ITransferQueue queue, int destinationFolderId, string localPath, string destinationPath);
		IFileTransferItem CreateFileUploadItem(IServerKey server, ITransferQueue queue, int destinationFolderId, string localPath, string destinationPath);
		/// <summary>
		/// The argument order differs from the folder and file creators: localPath comes before
		/// destinationFolderId.
		/// </summary>
		ITransferItem CreateUploadItem(IServerKey server, ITransferQueue queue, string localPath, int destinationFolderId, string destinationPath);

		IFolderTransferItem CreateFolderDownloadItem(IServerKey server, ITransferQueue queue, int folderId, string sourcePath, string destinationPath, long size, int folderType);
		IFileTransferItem CreateFileDownloadItem(IServerKey server, ITransferQueue queue, int parentFolderId, int fileId, string sourcePath, long size, string destinationPath, FileVersionInfo versionInfo, NORSALIOFileData fileData);

		ITransferItem CreateDownloadItem(ITransferQueue queue, DownloadTask task, string destinationPath, IFolderTransferItem parent);
		
	}
}
