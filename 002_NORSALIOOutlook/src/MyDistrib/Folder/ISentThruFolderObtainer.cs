using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.MyDistrib.Folder
{
	/// <summary>
	/// Represents classes that allow to obtain THRU sent folder.
	/// </summary>
	public interface ISentThruFolderObtainer
	{
		/// <summary>
		/// Returns THRU sent items folder.
		/// </summary>
		MAPIFolder GetThruMapiFolder();
	}
}
