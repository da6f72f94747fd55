namespace NORSALIO.Outlook.MyDistrib.Folder
{
	/// <summary>
	/// Represents factory for folder exist dialog.
	/// </summary>
	public interface IFolderExistDialogFactory
	{
		/// <summary>
		/// Creates dialog using specified inital folder name.
		/// </summary>
		/// <param name="initialFolderName">Initial folder name to be set in the dialog.</param>
		/// <param name="folderStatus">Folder validity status.</param>
		/// <returns>Folder exists dialog instance.</returns>
		IFolderExistsDialog CreateDialog(string initialFolderName, FolderValidityStatus folderStatus);
	}
}
