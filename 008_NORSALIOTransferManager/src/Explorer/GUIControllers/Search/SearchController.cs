/*
 * Connects the search UI to the browser model. Search writes the string into the model's search
 * folder, or into a new one, and starts a loader from the updater factory. Only one loader is kept
 * at a time, and a new request started while a loader runs waits for that loader to stop. Model
 * events turn the search view on when a search folder becomes current and refresh it after
 * updates. A folders-pane filter hides folders whose parent is a search folder. Loader errors pass
 * through a handler chain whose last handler stops the search.
 */
using System;

using NORSALIO.Browser;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.Model.Updater;
using NORSALIO.Browser.Model.Search;
using NORSALIO.Browser.Operations;
using NORSALIO.Browser.View.FoldersPane;
using NORSALIO.Browser.ErrorHandler;

using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.Actions;

using System.Windows.Forms;
using CollectionUtils = NORSALIO.Common.CollectionUtils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Search
{
	public class SearchController : ISearchController, IActionsContainer, IShortcutListener, IDisposable, IBrowserContextMenuFiller
	{
		private IBrowserFacade browser;
		private IModelUpdater searchLoader;
		private ISearchView searchView;
		private ErrorHandlersChain handlers;
		private SearchErrorHandler errorHandler;
		private SearchFolder lastSearchFolder;
		/// <summary>
		/// Incremented by each Search call, so deferred starts can tell whether they are still the
		/// latest request.
		/// </summary>
		private int searchRequest;
		private bool firstTime;
		private static int MAX_SEARCH_LENGTH = 7999;
		
		public SearchController(IBrowserFacade browser, SearchControls controls)
		{	
			lastSearchFolder = null;
			firstTime = true;
			this.browser = browser;
			searchView = new SearchView(controls, this);
			
			IModelUpdate model = browser.Model;
			model.CurrentFolderChanged		+= OnChangeCurrentFolder;
			model.AfterDataUpdate			+= AfterDataUpdate;
			
			IFoldersPaneView fpv = browser.FoldersPaneView;
			fpv.FoldersFilter				+= FilterFolders;
			fpv.NodePostProcessor			+= searchView.UpdateSearchNode;
			
			errorHandler					= new SearchErrorHandler(browser.FoldersPaneView, StopSearch);
			ServerChangedErrorHandler sceh	= new ServerChangedErrorHandler(browser.Controller, false);
			// After a server-change error is handled, the last search is rerun only if it had
			// matched nothing.
			sceh.ErrorHandled				+= delegate { if(lastSearchFolder != null && lastSearchFolder.Matched == 0) Search(lastSearchFolder.SearchString); };
			
			handlers						= new ErrorHandlersChain();
			handlers.PushBack(new UserNotLoggedInHandler(browser.FoldersPaneView));
			handlers.PushBack(sceh);
			// The handlers are queued in this order: not-logged-in, server changed, then the
			// search handler that stops the search.
			handlers.PushBack(errorHandler);
			
			//after ctrl-V toolbar does not accepts limits and allow user to type
			// any size strings
			controls.SearchBox.MaxLength = MAX_SEARCH_LENGTH;
		}
		
		private void AfterDataUpdate(FolderChangeEventArgs args)
		{
			if (args.Folder is SearchFolder)
			{
				searchView.Update((SearchFolder) args.Folder);
			}
			
			// A search folder is also refreshed when it arrives as the only child of the updated
			// folder.
			if (args.Children.Count == 1 && args.Children[0] is SearchFolder)
			{
				searchView.Update((SearchFolder) args.Children[0]);
			}
		}
		
		public void FillContextMenu(ContextMenuArgs args)
		{
			if (args.Entry is SearchFolder)
			{
				searchView.FolderContextMenu(args.MenuTemplate);
			}
			else if (args.Entry is NORSALIO.Browser.Model.THRU.THRUFile && args.Selection.Parent is SearchFolder)
			{
				NORSALIO.Browser.Model.THRU.THRUFile file = (NORSALIO.Browser.Model.THRU.THRUFile) args.Entry;
				searchView.FileContextMenu(file, args.MenuTemplate);
			}
		}
		
		private void OnChangeCurrentFolder(IFolder folder)
		{
			bool isSearchFolder = folder is SearchFolder;
			// Search errors are reported silently unless a search folder is the current folder.
			errorHandler.Silent = ! isSearchFolder;
			
			if (isSearchFolder)
				searchView.ActivateView((SearchFolder) folder);	
			else searchView.DeactivateView();
		}
		
		private bool FilterFolders(IFolder folder)
		{
			// Keeps a folder only while it is still in the model and its parent is not a search
			// folder, which hides folders under search results.
			return Model.GetEntry(folder.Key) != null && ! (Model.GetParent(folder) is SearchFolder);
		}
		
		private IModelUpdate Model
		{
			get
			{
				return browser.Model;
			}
		}

		public void Search(string searchString)
		{
			// A null or empty string starts no search.
			if (!CollectionUtils.Is.NullOrEmpty(searchString))
			{
				SearchFolder.SearchString = searchString;
				Search(SearchFolder);
			}
		}
		
		public SearchFolder SearchFolder
		{
			get
			{
				SearchFolder searchFolder = (SearchFolder) Model.GetEntry(SearchFolderKey.Instance);
				// When the model has no search folder yet, a new one is returned, and the search
				// starts from it.
				if (searchFolder == null) searchFolder = new SearchFolder();
				return searchFolder;
			}
		}

		public void SearchAgain()
		{
			Search(SearchFolder);
		}
		
		/// <summary>
		/// StopSearch is called before setting up a NEW search
		/// and aborts ongoing search.
		/// 
		/// Upon completion of StopSearch, its async Operations are completed
		/// and UpdateModel (StartSearch) is called
		/// </summary>
		public void Search(SearchFolder searchFolder)
		{
			// Trace: a loader L is running; Search A takes request 1, hooks L and stops it, and
			// StopSearch nulls the field. Search B then takes request 2 and starts at once. When L
			// reports completion, A's callback sees 1 != 2 and does nothing.
			int request = ++searchRequest;
			if (searchLoader != null)
			{
				searchLoader.AfterModelUpdate += delegate { if (request == searchRequest) StartSearch(searchFolder); };		// kind of a callback
				StopSearch();													// aborts the asynchronous operation
			}
			else
			{
				StartSearch(searchFolder);
			}
		}

		private void StartSearch(SearchFolder searchFolder)
		{
			lastSearchFolder = searchFolder;
			
			searchView.SearchStarted();
			IModelUpdater loader = browser.UpdaterFactory.GetSearchFolderLoader(searchFolder);
			searchLoader = loader;
			searchLoader.ErrorUpdating += handlers.HandleError;
			// The delegate captures this loader so it can compare it with the field when the model
			// update finishes.
			searchLoader.AfterModelUpdate += delegate
			{
				// A loader that has already been replaced by a newer search leaves the field alone.
				if (searchLoader != null && searchLoader != loader) return;
				searchLoader = null;
				searchView.SearchFinished();
			};
			// Handlers are attached before UpdateModel, so a completion or error during the call
			// is not missed.
			searchLoader.UpdateModel();
		}

		public void StopSearch()
		{
			if (searchLoader != null) searchLoader.Stop();
			// The field is cleared at once, so a Search right after this starts immediately
			// instead of waiting.
			searchLoader = null;
		}

		public void OpenConainingFolder(THRUFile file)
		{
			// Navigates to the file's parent folder by its ID.
			browser.Browser.NavigateToSearchResult(THRUFolderKey.ById(file.Data.ParentFolderID));
		}

		public void EnableActions(bool enable)
		{
			// when the browser is created, the navigation action can become enabled
			// BEFORE the search box is set up and initial actions enabled; we avoid
			// this by performing the starting enabling the first time EnableActions
			// is called with true (when we know the browser is done initializing)
			if (firstTime && enable)
			{
				searchView.Init();
				firstTime = false;
			}
		}

		#region IShortcutListener Members

		public void AcceptShortcut(KeyEventArgs args)
		{
			searchView.AcceptShortcut(args);
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			IModel model = Model;
			model.CurrentFolderChanged		-= OnChangeCurrentFolder;
			model.AfterDataUpdate			-= AfterDataUpdate;
			
			IFoldersPaneView fpv = browser.FoldersPaneView;
			fpv.FoldersFilter				-= FilterFolders;
			fpv.NodePostProcessor			-= searchView.UpdateSearchNode;
		}

		#endregion	
	}
}
