/*
 * Server-side checks and lookups for transfers. The check methods cover upload and download
 * permission on a folder, each with a silent flag, the upload target folder, free space for an
 * item, an unchanged file version and an item not being deleted; the other methods fetch or create
 * folders, fetch files and compute a folder's size.
 */
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Transfers.Common
{
	public interface ITransferUtils
	{
		void CheckCanUpload(IServerKey serverKey, int folderId, bool silent);

		void CheckUploadTargetFolderValid(IServerKey serverKey, int folderId);

		void CheckCanDownload(IServerKey serverKey, int folderId, bool silent);

		NORSALIOFolderData GetOrCreateFolder(IServerKey server, int parentFolderId, string name);

		NORSALIOFolderData CreateFolder(IServerKey server, int parentFolderId, string name);

		NORSALIOFolderData GetNorsalioFolderById(IServerKey server, int folderId);

		long GetFolderSize(IServerKey server, int id, bool silent);

		void CheckEnoughSpace(ITransferItem item);

		void CheckVersionNotModified(IServerKey server, int fileId, FileVersionInfo versionInfo);

		NORSALIOFileData GetNorsalioFileById(IServerKey server, int id);

		void CheckNotDeleted(ITransferItem item);

		NORSALIOFileData GetNorsalioFile(IServerKey server, int id);
	}
}
