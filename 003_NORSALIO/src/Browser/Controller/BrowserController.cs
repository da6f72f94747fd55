/*
 * Coordinates browser navigation over a model. Each request (login, navigate, path, search result,
 * history move, refresh, subfolder load) gets an updater from the factory and goes through
 * StartUpdateModel. That method hooks the updater's events to record history state, report errors,
 * recompute action states and invoke completion callbacks. Login and Active updates disable
 * actions until data arrives, while Background updates leave them alone. Back, forward and up
 * presses are counted and applied later by one-shot timers, so rapid presses become a single
 * navigation. Init must run before any navigation, because it creates the actions and the
 * ContextMenuTracker that StartUpdateModel and UpdateActions use.
 */
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System;
using System.Diagnostics;


using NORSALIO.Browser.ErrorHandler;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.View;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.GUI.Actions;
using NORSALIO.Common.Utils;
using NORSALIO.WS;
using NORSALIO.Browser.Model.Updater;
using NORSALIO.Browser.Model.Search;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Common.GUI;


namespace NORSALIO.Browser.Controller
{
	public class BrowserController : IBrowser, IBrowserController, IShortcutListener, IBrowserContextMenuProvider, IBrowserContextMenuNotify, IDisposable
	{
		public event Action<BrowserState> StateChanged;
		public event Action<ContextMenuArgs> BeforeShowContextMenu;
		
		private BrowserActionsPolicy actionsPolicy = new BrowserActionsPolicy();
		
		/// <summary>
		/// Caps how many entries the back and forward dropdown menus list.
		/// </summary>
		private const int HISTORY_LIMIT = 10;
		
		/// <summary>
		/// GoBack and GoForward adjust historyOffset and start this timer; OnHistoryTimer then
		/// moves through history once, by the net offset.
		/// </summary>
		private OneShotTimer historyTimer = new OneShotTimer(350);
		/// <summary>
		/// Net pending history steps: positive means forward, negative means back. Reset to 0 once
		/// applied.
		/// </summary>
		private int historyOffset = 0;
		
		private OneShotTimer goUpTimer = new OneShotTimer(350);
		/// <summary>
		/// Pending Up presses, consumed and reset by OnGoUpTimer.
		/// </summary>
		private int goUpCount = 0;
		
		/// <summary>
		/// Starts logged out; the State setter reacts only to changes from this value.
		/// </summary>
		private BrowserState state = BrowserState.LOGGED_OUT;

		private Actions actions;
		private SimpleAction back;
		private SimpleAction forward;
		private SimpleAction up;
		private SimpleAction refresh;
		
		private ErrorHandlersChain activeHandlers;
		private ErrorHandlersChain silentHandlers;
		private IModelUpdate model;
		private IModelUpdaterFactory updaterFactory;
		private ISelectionProvider selectionProvider;

		private ReadOnlyCollection<IFolder> expandedSubfolders;

		private ContextMenuTracker contextMenuTracker;
		
		/// <summary>
		/// Holds only Active updaters. Starting any new updater, including a Background one, stops
		/// the updater stored here.
		/// </summary>
		private IModelUpdater currentUpdater;
		private BrowsingCursorSession cursorSession;
		
		private List<IBrowserView> views;
		
		public ErrorHandlersChain ActiveHandlers
		{
			get
			{
				return activeHandlers;
			}
		}
		
		public  ErrorHandlersChain SilentHandlers
		{
			get
			{
				return silentHandlers;
			}
		}

		public BrowserController(IModelUpdate model, IModelUpdaterFactory updaterFactory, ISelectionProvider selectionProvider, IUserMessage userMessage)
		{
			this.model = model;
			this.updaterFactory = updaterFactory;
			this.selectionProvider = selectionProvider;

			activeHandlers = ErrorHandlersChain.DefaultHandlers(userMessage);
			silentHandlers = ErrorHandlersChain.DefaultHandlers(userMessage);

			// Stays empty until SetExpandedSubfolders is called; every refresher receives the
			// current value.
			expandedSubfolders = new ReadOnlyCollection<IFolder>(new List<IFolder>());
			
			historyTimer.Tick += OnHistoryTimer;
			goUpTimer.Tick += OnGoUpTimer;
		}

		/// <summary>
		/// The context menu's navigate and refresh ArgActions are added to actions, so they are
		/// enabled and disabled together with the toolbar actions. Selection and focus changes
		/// recompute action states. Views are initialised first and then register their own
		/// containers in actionsPolicy.
		/// </summary>
		public void Init(IBrowserControlsRegistry controls, List<IBrowserView> browserViews)
		{	
			CreateActions(controls);

			contextMenuTracker = new ContextMenuTracker(model, 
			                                           actions.AddAction(new ArgAction<IFolder>(NavigateAction)),
			                                           actions.AddAction(new ArgAction<IFolder>(RefreshAction)));
			selectionProvider.SelectionChanged += Adapt.ToAction<Selection>(UpdateActions);
			selectionProvider.FocusedAreaChanged += Adapt.ToAction<FocusedArea>(UpdateActions);

			views = new List<IBrowserView>(browserViews);
			views.ForEach(view => view.Init(controls));

			views.ForEach(view => {view.FillActionsPolicy(actionsPolicy);});
		}

		public void Init(IBrowserControlsRegistry controls, List<IBrowserView> browserViews, bool isLogged)
		{
			// The State setter fires only on change and state starts as LOGGED_OUT, so passing
			// false raises no StateChanged event.
			Init(controls, browserViews);
			if (isLogged)
				State = BrowserState.LOGGED_IN;
			else
				State = BrowserState.LOGGED_OUT;
		}
		
		public void Login(IServerKey server, params Action<NavigateArgs>[] operationCompleted)
		{
			// The server is set before the root navigator is requested, so the factory builds it
			// for the new server. EmptyState makes the first BeforeFolderChange create the initial
			// history state.
			updaterFactory.Server = server;
			model.History.Reset();

			IModelUpdater updater = updaterFactory.GetRootNavigator();
			StartUpdateModel(updater, UpdaterType.Login, HistoryTracker.EmptyState, activeHandlers, operationCompleted);
		}
		
		public void Logout()
		{
			// Setting State disables actions and fires StateChanged before the model is cleaned
			// and the views are disabled.
			State = BrowserState.LOGGED_OUT;
			model.History.Reset();
			model.Clean(model.Root);
			views.ForEach(view => view.Disable());
		}
		
		public BrowserState State
		{
			get
			{
				return state;
			}
			set
			{
				// Assigning the current state again does nothing: actions are not touched and no
				// event fires.
				if (state != value)
				{
					state = value;
                    // Only the controller's own actions follow the state here; policy containers
                    // are enabled from the updater events in StartUpdateModel.
                    actions.EnableActions(state == BrowserState.LOGGED_IN);
                    Fire.Event(StateChanged, state);
				}
			}
			
		}
		
		public bool IsLoggedOut
		{
			get
			{
				return state == BrowserState.LOGGED_OUT;
			}
		}
		
		public IServerKey CurrentServer
		{
			get { return updaterFactory.Server; }
		}

		/// <summary>
		/// Creates the four toolbar actions and binds each one to its registry controls and a
		/// keyboard shortcut; Up uses the Backspace key.
		/// </summary>
		private void CreateActions(IBrowserControlsRegistry controls)
		{
			actions = new Actions();

			back = actions.AddSimpleAction(GoBack);
			back.AddControls(controls.GetControlsForAction(BrowserActions.NAVIGATE_BACK));
			back.AddShortcut(new KeyStroke("Alt+Left"));
			
			forward = actions.AddSimpleAction(GoForward);
			forward.AddControls(controls.GetControlsForAction(BrowserActions.NAVIGATE_FORWARD));
			forward.AddShortcut(new KeyStroke("Alt+Right"));
			
			up = actions.AddSimpleAction(GoUp);
			up.AddControls(controls.GetControlsForAction(BrowserActions.NAVIGATE_UP));
			up.AddShortcut(new KeyStroke(Keys.Back));

			refresh = actions.AddSimpleAction(RefreshCurrentFolder);
			refresh.AddControls(controls.GetControlsForAction(BrowserActions.REFRESH));			
			refresh.AddShortcut(new KeyStroke("F5"));
		}
		
		/// <summary>
		/// Login and Active updates disable the UI until data arrives, and only Active ones are
		/// remembered in currentUpdater. Background updates keep actions as they are.
		/// </summary>
		private enum UpdaterType { Login, Active, Background }

		private void StartUpdateModel(IModelUpdater updater, UpdaterType type, HistoryState historyState, IErrorHandler handler, params Action<NavigateArgs>[] operationCompleted)
		{
			// Cancels pending debounced ticks so that a queued history or Up move does not fire
			// after this update has started.
			historyTimer.Stop();
			goUpTimer.Stop();
			
			
			cursorSession = new BrowsingCursorSession(updater);
			
			// UpdateActions re-enables the context menu after the update. FirstDataLoaded is what
			// switches the state to LOGGED_IN, so a Login reaches the logged-in state only once
			// data arrives.
			if (type != UpdaterType.Background)
			{
				EnableActions(false);
				contextMenuTracker.Enabled = false;
				updater.FirstDataLoaded += () =>
				{
					State = BrowserState.LOGGED_IN;
					actionsPolicy.EnableFirstDataLoadedActions(true);
				};
			}

			// historyState is captured by the lambda and reassigned inside it. A second call for
			// the same request therefore sees the state computed on the first call instead of
			// EmptyState.
			updater.BeforeFolderChange += newFolder =>
			                              {
			                              	// Workaround: BeforeFolderChange will be 
			                              	// fired twice for the same request under the Login via Web Service, so need to pass history state only on first call of the event
			                              	if (historyState.Equals(HistoryTracker.EmptyState))
			                              	{
			                              		historyState = HistoryTracker.GetInitialState(newFolder);
			                              	}
			                              	model.History.CurrentState = historyState;
			                              };
			// After an error, actions come back only if already logged in. For example, a failed
			// Login leaves state LOGGED_OUT, so everything stays disabled.
			updater.ErrorUpdating += args =>
			                         {
			                         	handler.HandleError(args);
			                         	EnableActions(State == BrowserState.LOGGED_IN);
			                         };                         
			// Action states are recomputed before the callbacks run. Data-loaded actions are
			// enabled last, and only when logged in.
			updater.AfterModelUpdate += args =>
			                            {
			                            	UpdateActions();
			                                FireOperationComplete(operationCompleted, new NavigateArgs(args.CompletedWithErrors, args.Entry));
			                                actionsPolicy.EnableDataLoadedActions(State == BrowserState.LOGGED_IN);
			                            };

			StartUpdater(updater, type);
		}

		public void Search(string searchString)
		{
		}
		
		/// <summary>
		/// The previous active updater is stopped even when the new updater is Login or Background
		/// type.
		/// </summary>
		private void StartUpdater(IModelUpdater updater, UpdaterType type)
		{
			if (currentUpdater != null)
			{
				currentUpdater.Stop();
				currentUpdater = null;
			}

			if (type == UpdaterType.Active)
			{
				currentUpdater = updater;
			}
			
			updater.UpdateModel();
		} 
		
		/// <summary>
		/// Up is enabled only when the current folder is still in the model, is not the root, has a
		/// parent other than the root, and focus is not OTHER. Top-level folders therefore cannot
		/// go up.
		/// </summary>
		private void UpdateActions()
		{
			back.Enabled = model.History.HasBackHistory;
			forward.Enabled = model.History.HasForwardHistory;

			IFolder current = model.CurrentFolder;
			up.Enabled = model.GetEntry(current.Key) != null
				&& (model.Root.Equals(current) == false)
				&& (model.GetParent(current).Equals(model.Root) == false)
				&& (selectionProvider.FocusedArea != FocusedArea.OTHER);
			
			refresh.Enabled = State == BrowserState.LOGGED_IN;
			
			// Search folders cannot be refreshed, even when logged in.
			model.CurrentFolder.Accept(
				Do.WithSearchFolder(
					delegate(SearchFolder s)
				    {
						refresh.Enabled = false;
				    })
			);
			
			contextMenuTracker.Enabled = true;
		}
		
		/// <summary>
		/// Switches the controller's actions and every group in actionsPolicy.
		/// </summary>
		private void EnableActions(bool enable)
		{
			actions.EnableActions(enable);
			actionsPolicy.EnableActions(enable);
		}
		
		public void AcceptShortcut(KeyEventArgs args)
		{
		    actions.AcceptShortcut(args);
			actionsPolicy.AcceptShortcut(args);
		}
		
		/// <summary>
		/// Toggles the F5 binding of refresh at run time; its toolbar controls are left unchanged.
		/// </summary>
		public void EnableRefreshShortcut(bool enabled)
		{
			if (enabled)
			{
				refresh.AddShortcut(new KeyStroke("F5"));
			}
			else
			{
				refresh.RemoveShortcut(new KeyStroke("F5"));
			}
		}
		
		/// <summary>
		/// Handler for the context menu ArgAction; it passes no completion callbacks.
		/// </summary>
		private void NavigateAction(IFolder folder)
		{
			Navigate(folder);
		}

		public void Navigate(IFolder folder, params Action<NavigateArgs>[] operationCompleted)
		{
			// Navigating to the current folder starts no updater and leaves history unchanged;
			// callbacks run at once.
			if (model.CurrentFolder.Equals(folder))
			{
				FireOperationComplete(operationCompleted, NavigateArgs.Complete(folder));
			}
			else
			{
				IModelUpdater updater = updaterFactory.GetNavigator(folder);
				// The new history state becomes model.History.CurrentState when the updater fires
				// BeforeFolderChange.
				HistoryState history = model.History.NewHistory(folder);
				StartUpdateModel(updater, UpdaterType.Active, history, activeHandlers, operationCompleted);
			}
		}

		/// <summary>
		/// Passes the current history state, so this call adds no history entry of its own.
		/// </summary>
		public void NavigateToPath(string path, params Action<NavigateArgs>[] operationCompleted)
		{
			IModelUpdater updater = updaterFactory.GetPathNavigator(path);
			StartUpdateModel(updater, UpdaterType.Active, model.History.CurrentState, activeHandlers, operationCompleted);
		}

		public void NavigateToSearchResult(THRUFolderKey folderKey, params Action<NavigateArgs>[] operationCompleted)
		{			
			IModelUpdater updater = updaterFactory.GetSearchResultNavigator(folderKey);
			StartUpdateModel(updater, UpdaterType.Active, model.History.CurrentState, activeHandlers, operationCompleted);
		}
		
		/// <summary>
		/// Callbacks run synchronously, in array order; an empty params array means none run.
		/// </summary>
		private static void FireOperationComplete(Action<NavigateArgs>[] operationCompleted, NavigateArgs args)
		{
			foreach (Action<NavigateArgs> action in operationCompleted)
			{
				action(args);				
			}
		}
		
		private void RefreshCurrentFolder()
		{
			Refresh(model.CurrentFolder);
		}
		
		private void RefreshAction(IFolder folder)
		{
			Refresh(folder);
		}
		
		public void Refresh(IFolder folder, params Action<NavigateArgs>[] operationCompleted)
		{
			DoRefresh(folder, activeHandlers, UpdaterType.Active, operationCompleted);
		}
		
		/// <summary>
		/// Background type with silent handlers: actions stay enabled and the updater is not stored
		/// as currentUpdater.
		/// </summary>
		public void SilentRefresh(IFolder folder, params Action<NavigateArgs>[] operationCompleted)
		{
			DoRefresh(folder, silentHandlers, UpdaterType.Background, operationCompleted);
		}

		private void DoRefresh(IFolder folder, ErrorHandlersChain handlers, UpdaterType type, params Action<NavigateArgs>[] operationCompleted)
		{
			IModelUpdater updater = updaterFactory.GetRefresher(folder, expandedSubfolders);
			StartUpdateModel(updater, type, model.History.CurrentState, handlers, operationCompleted);
		}
		
		public void SetExpandedSubfolders(ReadOnlyCollection<IFolder> subfolders)
		{
			expandedSubfolders = subfolders;
		}
		
		/// <summary>
		/// Each press adds one level; the timer tick climbs all pending levels at once.
		/// </summary>
		public void GoUp()
		{
			goUpCount++;
			goUpTimer.Start();
		}
		
		/// <summary>
		/// Example: current folder C, path A/B/C, A directly under root, count 3. The loop moves to
		/// B, then A, then stops because A's parent is root, and navigates to A. The root is never
		/// reached. A break can leave goUpCount nonzero, hence the reset below.
		/// </summary>
		private void OnGoUpTimer()
		{
			if (goUpCount > 0)
			{
				IFolder folder = model.CurrentFolder;
				while (goUpCount-- > 0)
				{
					IFolder parent = model.GetParent(folder);
					if (model.Root.Equals(parent))
					{
						break;
					}
					folder = parent;
				}
				Navigate(folder);
			}
			
			goUpCount = 0;
		}
		
		public void GoForward()
		{
			historyOffset++;
			historyTimer.Start();
		}
		
		/// <summary>
		/// Stops the timer and runs the tick synchronously, so the move happens without the delay.
		/// </summary>
		public void GoForwardForTest()
		{
			GoForward();
			historyTimer.Stop();
			OnHistoryTimer();
		}
		
		public void GoBack()
		{
			historyOffset--;
			historyTimer.Start();
		}
		
		public void GoBackForTest()
		{
			GoBack();
			historyTimer.Stop();
			OnHistoryTimer();
		}
		
		/// <summary>
		/// Example: back, back, forward within one interval gives offset -1, which is a single step
		/// back.
		/// </summary>
		private void OnHistoryTimer()
		{
			if (historyOffset != 0)
			{
				NavigateHistory(historyOffset);
				historyOffset = 0;
			}
		}
		
		/// <summary>
		/// Loads the folder of the history state that MoveHistory returns, with no completion
		/// callbacks. History menu items call this with fixed offsets.
		/// </summary>
		private void NavigateHistory(int offset)
		{
			HistoryState history = model.History.MoveHistory(offset);
			IModelUpdater updater = updaterFactory.GetNavigator(history.current);
			StartUpdateModel(updater, UpdaterType.Active, history, activeHandlers);
		}
		
		/// <summary>
		/// Background type, so actions stay enabled, but errors go to activeHandlers rather than
		/// silentHandlers.
		/// </summary>
		public void LoadSubfolders(IFolder folder, params Action<NavigateArgs>[] operationCompleted)
		{
			IModelUpdater updater = updaterFactory.GetFolderLoader(folder);
			StartUpdateModel(updater, UpdaterType.Background, model.History.CurrentState, activeHandlers, operationCompleted);
		}

		public BrowserActionsPolicy ActionsPolicy
		{
			get { return actionsPolicy; }
		}
		
		public void SwitchToRealServer(ICPRegistry cpRegistry)
		{
			// Debug.Assert is compiled only in debug builds; release builds replace the server
			// without any check.
			Debug.Assert(updaterFactory.Server.IsDefault == true, "Cannot switch to real server: already in real server mode");
			Debug.Assert(cpRegistry != null);
			updaterFactory.Server = cpRegistry.GetActualServer(updaterFactory.Server);
		}
		
		public void SwitchToDefaultServer(ICPRegistry cpRegistry)
		{
			Debug.Assert(updaterFactory.Server.IsDefault == false, "Cannot switch to default server: already in default server mode");
			Debug.Assert(cpRegistry != null);
			Debug.Assert(updaterFactory.Server.Equals(cpRegistry.GetActualServer(ServerKeys.Default)), "Default and current servers do not match");
			updaterFactory.Server = ServerKeys.Default;
		}
		
		/// <summary>
		/// The tracker fills the template first, then BeforeShowContextMenu subscribers can change
		/// the same template. A null entry yields only Refresh for the current folder.
		/// </summary>
		public void FillContextMenu(FocusedArea area, IModelEntry entry, Selection selection, IContextMenuTemplate<BrowserContextMenuItemType> menuTemplate)
		{
			if (entry != null)
			{
				contextMenuTracker.FillContextMenu(area, entry, selection, menuTemplate);
			}
			else
			{
				contextMenuTracker.FillContextMenu(area, menuTemplate);
			}
			
			ContextMenuArgs args = new ContextMenuArgs(area, entry, selection, menuTemplate);
			Fire.Event(BeforeShowContextMenu, args);
		}

		public void FillForwardMenu(Menu menu)
		{
			menu.MenuItems.Clear();
			
			List<IFolder> forwardHistory = model.History.ForwardHistory;
			int max = Math.Min(HISTORY_LIMIT, forwardHistory.Count);
			for (int i = 0; i < max; i++)
			{
				IFolder folder = forwardHistory[i];
				// Offsets count forward from 1; forwardHistory[0] is one step forward.
				int offset = i + 1;
				AppendHistoryMenuItem(menu, folder, offset);
			}
		}
		
		public void FillBackMenu(Menu menu)
		{
			menu.MenuItems.Clear();
			
			List<IFolder> backHistory = model.History.BackHistory;
			// Example: 12 back entries. i runs from 11 down to 2, giving offsets -1 down to -10,
			// so the newest entry is listed first.
			int min = Math.Max(0, backHistory.Count - HISTORY_LIMIT);
			for (int i=backHistory.Count-1; i >= min; i--)
			{
				IFolder folder = backHistory[i];
				int offset = i - backHistory.Count; 
				AppendHistoryMenuItem(menu, folder, offset);
			}
		}
		
		private void AppendHistoryMenuItem(Menu menu, IFolder folder, int offset)
		{
			MenuItem item = new MenuItem(folder.Name);
			item.Tag = folder;
			// Each item gets its own ArgAction with a fixed offset. These actions are not added to
			// actions, so EnableActions does not affect them.
			new ArgAction<int>(NavigateHistory) { Arg = offset }.AddControl(new MenuActionControl(item));
			menu.MenuItems.Add(item);
		}

		public void Dispose()
		{
			// The tracker's Dispose is empty; only the two timers hold resources here.
			contextMenuTracker.Dispose();
			historyTimer.Dispose();
			goUpTimer.Dispose();
		}
	}

	/// <summary>
	/// Keeps one shared pair of Open and Refresh menu items, bound to the controller's navigate and
	/// refresh actions. Each fill retargets those actions' Arg, so only the most recent fill's
	/// folder is acted on.
	/// </summary>
	internal class ContextMenuTracker : IDisposable
	{
		private class ContextMenuActions
		{
			public ArgAction<IFolder> navigate;
			public ArgAction<IFolder> refresh;

			public ContextMenuActions(ArgAction<IFolder> navigate, ArgAction<IFolder> refresh)
			{
				this.navigate = navigate;
				this.refresh = refresh;
			}
		}

		private IModel model;
		private ContextMenuActions contextMenuActions;

		private class ContextMenuItems
		{
			/// <summary>
			/// Open is marked as the default item; Refresh shows F5 and starts disabled.
			/// </summary>
			public MenuItem openMenuItem = new MenuItem("&Open");

			public MenuItem refreshMenuItem = new MenuItem("&Refresh");
			public ContextMenuItems()
			{
				openMenuItem.DefaultItem = true;

				refreshMenuItem.Shortcut = Shortcut.F5;
				refreshMenuItem.ShowShortcut = true;
				refreshMenuItem.Enabled = false;
			}
		}

		private ContextMenuItems items;
		/// <summary>
		/// False during Login and Active updates. It is copied into each creator, which applies it
		/// to the actions' Enabled.
		/// </summary>
		private bool enabled = true;

		public ContextMenuTracker(IModel model, ArgAction<IFolder> navigate, ArgAction<IFolder> refresh)
		{
			this.model = model;
			contextMenuActions = new ContextMenuActions(navigate, refresh);
			items = new ContextMenuItems();

			contextMenuActions.navigate.AddControl(new MenuActionControl(items.openMenuItem));
			contextMenuActions.refresh.AddControl(new MenuActionControl(items.refreshMenuItem));
		}

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}

		/// <summary>
		/// Without an entry, only Refresh is offered, targeting the current folder.
		/// </summary>
		public void FillContextMenu(FocusedArea area, IContextMenuTemplate<BrowserContextMenuItemType> menuTemplate)
		{
			new MenuItemsCreator(area, menuTemplate, model, contextMenuActions, items, enabled).AppendRefresh(model.CurrentFolder);
		}

		public void FillContextMenu(FocusedArea area, IModelEntry entry, Selection selection, IContextMenuTemplate<BrowserContextMenuItemType> menuTemplate)
		{
			new MenuItemsCreator(area, menuTemplate, model, contextMenuActions, items, enabled).CreateMenu(entry, selection);
		}

		public void Dispose()
		{
		}
		
		/// <summary>
		/// Visitor that chooses items by entry kind: files get Refresh for the current folder,
		/// folders get Open and Refresh for themselves.
		/// </summary>
		private class MenuItemsCreator : IModelEntryVisitor
		{
			private readonly FocusedArea area;
			private readonly IContextMenuTemplate<BrowserContextMenuItemType> menu;
			private readonly IModel model;
			private readonly ContextMenuActions contextMenuActions;
			private readonly ContextMenuItems items;
			private readonly bool enabled;

			public MenuItemsCreator(FocusedArea area, IContextMenuTemplate<BrowserContextMenuItemType> menu, IModel model, ContextMenuActions contextMenuActions, ContextMenuItems items, bool enabled)
			{
				this.area = area;
				this.menu = menu;
				this.model = model;
				this.contextMenuActions = contextMenuActions;
				this.items = items;
				this.enabled = enabled;
			}

			private Selection selection;

			public void CreateMenu(IModelEntry entry, Selection selection)
			{
				// selection is only valid during Accept; AppendOpen reads it and it is cleared
				// afterwards.
				this.selection = selection;
				entry.Accept(this);
				this.selection = null;
			}

			public void Visit(IFile file)
			{
				AppendRefresh(model.CurrentFolder);
			}

			public void Visit(IFolder folder)
			{
				AppendOpen(folder);
				AppendRefresh(folder);
			}

			private void AppendOpen(IFolder folder)
			{
				contextMenuActions.navigate.Arg = folder;
				contextMenuActions.navigate.Enabled = enabled;

				// Arg and Enabled are still updated, but Open is placed only for a single selected
				// item outside the OTHER area.
				if (area != FocusedArea.OTHER && selection.SelectedItems.Count == 1)
				{
					menu.SetItem(BrowserContextMenuItemType.OPEN, items.openMenuItem);
				}
			}

			public void AppendRefresh(IFolder folder)
			{
				// Entries whose parent is a search folder get no Refresh. A search folder itself
				// gets the item, but disabled.
				if (model.GetParent(folder) is SearchFolder == false)
				{
					contextMenuActions.refresh.Arg = folder;
					contextMenuActions.refresh.Enabled = enabled;

					folder.Accept(
						Do.WithSearchFolder(
							delegate(SearchFolder s)
			                {
			                	contextMenuActions.refresh.Enabled = false;
			                })
					);

					menu.SetItem(BrowserContextMenuItemType.REFRESH, items.refreshMenuItem);
				}
			}
		}
	}
}
