/*
 * View side of search, also a shortcut listener: it has an Init step, builds context menus from
 * templates for the search folder or a found file, updates the whole folder or one node, reacts to
 * search start and finish, and is activated for a search folder or deactivated.
 */
using NORSALIO.Browser;
using NORSALIO.Browser.Model.Search;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.View;
using NORSALIO.Common.GUI;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Search
{
	interface ISearchView : IShortcutListener
	{
		void Init();
		void FolderContextMenu(IContextMenuTemplate<BrowserContextMenuItemType> template);
		void FileContextMenu(THRUFile file, IContextMenuTemplate<BrowserContextMenuItemType> template);
		void Update(SearchFolder folder);
		void UpdateSearchNode(IControlItem item);
		void SearchStarted();
		void SearchFinished();
		void ActivateView(SearchFolder folder);
		void DeactivateView();
	}
}
