/*
 * Shows download errors to the user: not enough space, optionally for one item, revoked
 * permissions with folder and file lists, a failed add for a folder path, a logged-out user, and a
 * missing directory.
 */
using System.Collections.Generic;
using NORSALIO.TransferManager.Transfers.Common;
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Download {
	public interface IDownloadErrorMessageUtils {
		void ShowNotEnoughSpaceErrorMessage(NotEnoughSpaceException ex);

		void ShowNotEnoughSpaceErrorMessage(NotEnoughSpaceException ex, ITransferItem item);

		void ShowPermissionRevokedError(List<string> folders, List<string> files);
		
		void HandleTransferAddError(string error, string pathToFolder);
		
		void ShowUserLoggedOutErrorMessage();

		void ShowDirectoryNotFoundErrorMessage(ITransferItem item);
	}
}
