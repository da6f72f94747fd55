/*
 * Shows the error messages raised during folder creation, each through Show.Error.
 */
using System;
using NORSALIO.Common;

namespace NORSALIO.Browser.Operations.Create
{
	public class FolderCreatorMessageUtil : IFolderCreatorMessageUtil
	{
		public void ShowNotUniqueMessage()
		{
			Show.Error("Folder with this name already exists. Please select another folder name.");
		}

		public void ShowInvalidCharactersMessage()
		{
			// The characters in this text are only listed for the user. The real check uses
			// FilePathUtil.FOLDER_NAME_ILLEGAL_CHARS, so the two must be kept in step.
			Show.Error("Folder name should not contain any of the ':', '<', '>', '|', '\"', '*', '?', '/', and '\\' characters.\r\nPlease correct the folder name.");
		}

		public void ShowUnrecognizedError(string message)
		{
			Show.Error(String.Format("Error creating folder.\r\nError details: {0}", message));
		}

		public void ShowFolderCreatedConcurrentlyError()
		{
			Show.Error("Folder with this name has been created in a concurrent session.\r\nPlease select another folder name.");
		}

		public void ShowAccessDeniedError(string pathToParent, string newFolderName)
		{
			// The clipboard text this message mentions is copied by the caller before the message
			// is shown.
			string details = String.Format("Folder {0}\r\nis no longer available for sub-folders creation.\r\n\r\nName and description of the '{1}' folder\r\nhave been copied to the clipboard.", pathToParent, newFolderName);

			Show.Error(details);
		}

	} // class FolderCreatorMessageUtil
} // namespace NORSALIO.Browser.Operations.Create
