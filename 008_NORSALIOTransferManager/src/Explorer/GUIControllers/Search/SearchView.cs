/*
 * Connects the explorer's search controls to the search controller. A search action is bound to
 * the search button and to Enter in the box, and a Ctrl+F action focuses the box. Context menu
 * items run stop, search again and open containing folder. The box and the shortcut actions start
 * disabled until Init. The controller calls back when a search starts and finishes, so the view
 * can add the search string to the box's history, run the progress bar and show the time of the
 * results.
 */
using System;
using System.Windows.Forms;
using NORSALIO.Browser.Model.Search;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.View;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.Actions;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Search
{
	/// <summary>
	/// The search box, its button, the search panel and the search context menu items. Enter or
	/// the button searches for the box's text; Ctrl+F focuses the box.
	/// </summary>
	class SearchView : ISearchView
	{
		private readonly SearchControls controls;
		private readonly ISearchController controller;
		private readonly Actions actions = new Actions();
		private readonly SearchActions searchActions;

		public SearchView(SearchControls controls, ISearchController controller)
		{
			this.controls = controls;
			this.controller = controller;

			IAction search = actions.AddSimpleAction(DoSearch);
			search.AddControl(new BtnActionControl(controls.SearchButton));
			IAction focusSearch = actions.AddSimpleAction(delegate { controls.SearchBox.Focus(); });
			focusSearch.AddShortcut(new KeyStroke("Ctrl+F"));
			searchActions = new SearchActions(search,
				new SimpleAction(controller.StopSearch),
				new SimpleAction(controller.SearchAgain),
				focusSearch,
				new ArgAction<THRUFile>(controller.OpenConainingFolder));

			controls.SearchBox.KeyDown += OnSearchBoxKeyDown;
			controls.SearchBox.Enabled = false;
			// Enter in the box is ignored while it is disabled, and these actions stay off until
			// Init enables them.
			actions.EnableActions(false);
		}

		private void DoSearch()
		{
			// Surrounding spaces are trimmed, so " report " is searched as "report".
			controller.Search(controls.SearchBox.Text.Trim());
		}

		private void OnSearchBoxKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter && controls.SearchBox.Enabled) DoSearch();
		}

		public void Init()
		{
			controls.SearchBox.Enabled = true;
			actions.EnableActions(true);
		}

		public void FolderContextMenu(IContextMenuTemplate<BrowserContextMenuItemType> template)
		{
			SearchFolder folder = controller.SearchFolder;
			template.SetItem(BrowserContextMenuItemType.STOP_SEARCH,
				MenuItemFor("&Stop Search", searchActions.StopSearch, folder.Searching));
			template.SetItem(BrowserContextMenuItemType.SEARCH_AGAIN,
				MenuItemFor("Search &Again", searchActions.SearchAgain, folder.CanSearchAgain));
		}

		public void FileContextMenu(THRUFile file, IContextMenuTemplate<BrowserContextMenuItemType> template)
		{
			// The one Navigate action takes the file each time a menu is built, so it opens the
			// folder of the file last right-clicked.
			searchActions.Navigate.Arg = file;
			template.SetItem(BrowserContextMenuItemType.OPEN,
				MenuItemFor("Open &Containing Folder", searchActions.Navigate, true));
		}

		/// <summary>
		/// Each call binds the same action to one more menu item and sets its enabled state from
		/// the current folder.
		/// </summary>
		private static MenuItem MenuItemFor(string text, IAction action, bool enabled)
		{
			MenuItem item = new MenuItem(text);
			action.AddControl(new MenuActionControl(item));
			action.Enabled = enabled;
			return item;
		}

		public void Update(SearchFolder folder)
		{
			controls.SearchPanel.Status = SearchHelper.SearchStatus(folder);
		}

		public void UpdateSearchNode(IControlItem item)
		{
			SearchFolder folder = item.ModelEntry as SearchFolder;
			if (folder != null) item.Text = folder.DisplayName;
		}

		public void SearchStarted()
		{
			string searchString = controller.SearchFolder.SearchString;
			// The newest search string goes to the top of the box's list, and a string already
			// there is not added again.
			if (!controls.SearchBox.Items.Contains(searchString)) controls.SearchBox.Items.Insert(0, searchString);
			controls.SearchPanel.ResultsTime = "";
			controls.SearchProgress.Start();
		}

		public void SearchFinished()
		{
			controls.SearchProgress.Stop();
			controls.SearchPanel.ResultsTime = SearchHelper.SearchResultsTime(DateTime.Now);
		}

		public void ActivateView(SearchFolder folder)
		{
			controls.SearchPanel.Visible = true;
			Update(folder);
		}

		public void DeactivateView()
		{
			controls.SearchPanel.Visible = false;
		}

		public void AcceptShortcut(KeyEventArgs args)
		{
			actions.AcceptShortcut(args);
		}
	}
}
