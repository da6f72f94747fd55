using System.Collections.Generic;
using Microsoft.Office.Interop.Outlook;

using NORSALIO.Common.Utils;
using NORSALIO.Outlook.Main;

namespace NORSALIO.Outlook.MyDistrib.Folder
{
	/// <summary>
	/// Exposes methods for controlling and accessing NORSALIO folder tree inthree pane explorer.
	/// </summary>
	public interface IFoldersTreeController : IFolderLookup
	{
		/// <summary>
		/// Determines the folder changed event.
		/// </summary>
		/// <param name="movedItems">Returns mapping of old item ids to new ones for moved items.</param>
		/// <param name="newFolder">Returns new folder reference.</param>
		event BinaryAction<Dictionary<string, string>, MAPIFolder> FolderChanged;
	}
}
