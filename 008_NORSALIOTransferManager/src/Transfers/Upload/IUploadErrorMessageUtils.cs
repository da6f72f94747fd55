/*
 * Shows upload errors: a path where uploading is forbidden, or no logged-in user.
 */
namespace NORSALIO.TransferManager.Transfers.Upload {
	public interface IUploadErrorMessageUtils {
		void ShowUploadForbiddenErrorMessage(string path);
		
		void ShowUserNotLoggedInErrorMessage();
	}
}
