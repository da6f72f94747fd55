/*
 * User messages around deletion: a confirmation returning a bool for the given entries, an error
 * listing the files and folders that failed, and an error for one unrecognized failure on a path.
 */
using System.Collections;
using System.Collections.Generic;
using NORSALIO.Browser.Model;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Operations
{
	public interface IFileFolderDeleterMessagesUtil
	{
		void ShowDeleteFailedError(IList files, IList folders);

		void ShowUnrecognizedError(string path, string message, bool isFolder);

		bool ConfirmDeletion(IList<IModelEntry> itemsToDelete);
	}
}
