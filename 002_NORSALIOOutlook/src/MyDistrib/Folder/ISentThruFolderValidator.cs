using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.MyDistrib.Folder
{
	/// <summary>
	/// Represents class that allows to validate THRU folder state.
	/// </summary>
	public interface ISentThruFolderValidator
	{
		/// <summary>
		/// Validates current THRU folder state.
		/// </summary>
		/// <returns>Returns THRU maillfolder validity status.</returns>
		FolderValidityStatus ValidateThruFolder(NameSpace session);

		/// <summary>
		/// Validates folder state that is known to be valid NORSALIO MailFolder.
		/// </summary>
		/// <returns>Returns THRU maillfolder validity status.</returns>
		FolderValidityStatus ValidateThruFolder(MAPIFolder folder);
	}
}
