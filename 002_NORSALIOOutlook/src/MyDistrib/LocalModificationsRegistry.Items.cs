using Microsoft.Office.Interop.Outlook;
using NORSALIO.Platform;

namespace NORSALIO.Outlook.MyDistrib
{
	/// <summary>
	/// The items of the Sent THRU folder are watched: an item added there (a distribution being
	/// edited) is registered through OnItemAdd.
	/// </summary>
	public partial class LocalModificationsRegistry
	{
		private void InitFolderItems(MAPIFolder folder)
		{
			folderItems = folder.Items;
			((ItemsEvents_Event)folderItems).ItemAdd += OnItemAdd;
		}

		private void DisposeFolderItems()
		{
			if (folderItems == null) return;
			((ItemsEvents_Event)folderItems).ItemAdd -= OnItemAdd;
			Com.Object(folderItems).Dispose();
			folderItems = null;
		}
	}
}
