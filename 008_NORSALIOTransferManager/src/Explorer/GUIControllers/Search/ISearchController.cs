/*
 * Search controller that runs, repeats and stops searches, opens the folder containing a found
 * file and exposes the search folder. It is also an actions container, shortcut listener and
 * context menu filler, and is disposable.
 */
using NORSALIO.Browser;
using NORSALIO.Browser.Model.Search;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.Operations;
using NORSALIO.Common.GUI.Actions;
using System;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Search
{
	public interface ISearchController :
		IActionsContainer, IShortcutListener, IDisposable, IBrowserContextMenuFiller
	{
		void Search(string searchString);
		void SearchAgain();
		void OpenConainingFolder(THRUFile file);
		void StopSearch();
		SearchFolder SearchFolder { get; }
	}
}
