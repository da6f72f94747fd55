using System.Collections.Generic;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.MyDistrib.Folder
{
	/// <summary>
	/// Represents helper methods operating on three pane explorer folders tree for NORSALIO plugin.
	/// </summary>
	public interface IFoldersTreeHelper
	{
		/// <summary>
		/// Method copies MAPIFolder to new folder.  Method is taken from Exchange User's Guide (40th).
		/// </summary>
		/// <param name="oldFolder">Installed but outdated version of MAPI folder.</param>
		/// <param name="newFolder">Installed latest version of MAPI folder.</param>
		/// <returns>Mapping of old entry ids to new ones</returns>
		Dictionary<string, string> MoveTHRUItems(MAPIFolder oldFolder, MAPIFolder newFolder);
	
		/// <summary>
		/// Creates new NORSALIO thru folder replacing any existing ones.
		/// </summary>
		/// <param name="session">Outlook session instance.</param>
		/// <param name="folderName">Name of the folder to create.</param>
		/// <param name="htmlUrl">Form url upon which forms folder is created.</param>
		/// <returns>Recreated MAPI folder.</returns>
		MAPIFolder RecreateTHRUFolder(NameSpace session, string folderName, string htmlUrl);
	}
}
