/*
 * Builds three browser variants by wiring one model, a ModelUpdaterFactory, a BrowserController
 * and the pane views around a new SelectionTracker that the controller and the views of that
 * browser share. Each Create method runs in the same order: tracker, updater factory and
 * controller, then views, then the folders pane's ExpandedFoldersChanged hooked to the controller,
 * then controller.Init, then error handlers, and finally a BrowserFacade. The variants differ in
 * factory flags, menu template, drag-and-drop handling, rename and root-collapse settings, and
 * which views are real.
 */
using System.ComponentModel;
using NORSALIO.Browser.Controller;
using NORSALIO.Browser.Dummy;
using NORSALIO.Browser.ErrorHandler;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.View;
using NORSALIO.Browser.View.FilesPane;
using NORSALIO.Browser.View.FoldersPane;
using NORSALIO.Browser.View.Sorting;
using NORSALIO.Browser.View.Toolbar;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.IconExtractors;
using NORSALIO.Common.GUI.Sorting;
using NORSALIO.WS;

namespace NORSALIO.Browser
{
    internal class BrowserFacadeFactory : IBrowserFacadeFactory
    {
        /// <summary>
        /// Captured once and passed to every ModelUpdaterFactory created here, so all browsers
        /// built by one factory use the same services.
        /// </summary>
        private readonly IFTHWebServiceFactory wsFactory;
        private readonly ISynchronizeInvoke invoker;
        private readonly IIconExtractorFactory iconFactory;
        private readonly IFSService fsService;
        private IUserMessage userMessage;

        private ICPRegistry cpRegsitry;

        public BrowserFacadeFactory(
            IFTHWebServiceFactory wsFactory,
            ISynchronizeInvoke invoker,
            IIconExtractorFactory iconFactory,
            IFSService fsService,
            IUserMessage userMessage,
            ICPRegistry cpRegistry)
        {
            this.wsFactory = wsFactory;
            this.invoker = invoker;
            this.iconFactory = iconFactory;
            this.fsService = fsService;
            this.userMessage = userMessage;
            this.cpRegsitry = cpRegistry;
        }

        public IBrowserFacade CreateTMBrowser(IModelUpdate model, IDragNDropHandler dropHandler,
            IBrowserControlsRegistry controls, FilesPaneControls filesPaneControls, FoldersPaneControls foldersPaneControls,
            ToolbarControls toolbarControls)
        {
            // A new tracker per browser keeps the selections of different browsers apart.
            SelectionTracker selectionTracker = new SelectionTracker();

            ModelUpdaterFactory factory = new ModelUpdaterFactory(model, wsFactory, invoker, fsService, cpRegsitry, userMessage);
            // Only this variant turns on search folder support.
            factory.SupportsSearchFolder = true;
            BrowserController controller = new BrowserController(model, factory, selectionTracker, userMessage);

            // The controller fills two parameter positions; the lambda builds a
            // ListViewItemComparer around a FilesFoldersComparer for whichever column is asked
            // for.
            FilesPaneView fv = new FilesPaneView(model, controller, controller, filesPaneControls, selectionTracker,
                BrowserContextMenuTemplate.ForExplorer(), dropHandler, iconFactory,
                column => new ListViewItemComparer(new FilesFoldersComparer(column)));
            // Rename is enabled on both panes only in this variant.
            fv.RenameEnabled = true;

            FoldersPaneView fpv = new FoldersPaneView(model, controller, controller, foldersPaneControls, selectionTracker,
                BrowserContextMenuTemplate.ForExplorer(), dropHandler, iconFactory);
            fpv.RenameEnabled = true;

            // Forwards expansion changes in the folder tree to the controller.
            fpv.ExpandedFoldersChanged += controller.SetExpandedSubfolders;

            ToolbarView tv = new ToolbarView(model, controller, controller, toolbarControls, iconFactory, selectionTracker);

            // Init runs after every view exists and before the error handlers are added; views are
            // registered as files pane, folders pane, toolbar.
            controller.Init(controls, Common.CollectionUtils.New.List<IBrowserView>(fv, fpv, tv));
            controller.EnableRefreshShortcut(false);
            CreateErrorHandlers(controller, fpv, model);

            return new BrowserFacade(model, factory, controller, selectionTracker, fv, fpv, tv);
        }

        public IBrowserFacade CreateOLBrowser(IModelUpdate model, IBrowserControlsRegistry controls,
            FilesPaneControls filesPaneControls, FoldersPaneControls folderPaneControls, ToolbarControls toolbarControls)
        {
            SelectionTracker selectionTracker = new SelectionTracker();

            ModelUpdaterFactory factory = new ModelUpdaterFactory(model, wsFactory, invoker, fsService, cpRegsitry, userMessage);
            // This variant also uses the add-in menu template and disables drag and drop on both
            // panes instead of taking a handler from the caller.
            factory.SupportsFSBrowsing = true;
            factory.RootAllwaysPresent = true;
            BrowserController controller = new BrowserController(model, factory, selectionTracker, userMessage);

            FilesPaneView fv = new FilesPaneView(model, controller, controller, filesPaneControls, selectionTracker,
                BrowserContextMenuTemplate.ForAddin(), new DisabledDragNDrop(), iconFactory,
                column => new ListViewItemComparer(new FilesFoldersComparer(column)));

            FoldersPaneView fpv = new FoldersPaneView(model, controller, controller, folderPaneControls, selectionTracker,
                BrowserContextMenuTemplate.ForAddin(), new DisabledDragNDrop(), iconFactory);
            fpv.AllowRootFolderCollapse = true;

            fpv.ExpandedFoldersChanged += controller.SetExpandedSubfolders;

            ToolbarView tv = new ToolbarView(model, controller, controller, toolbarControls, iconFactory, selectionTracker);

            controller.Init(controls, Common.CollectionUtils.New.List<IBrowserView>(fv, fpv, tv));

            CreateErrorHandlers(controller, fpv, model);

            return new BrowserFacade(model, factory, controller, selectionTracker, fv, fpv, tv);
        }

        public IBrowserFacade CreateFoldersBrowser(IModelUpdate model, FoldersPaneControls foldersPaneControls)
        {
            SelectionTracker selectionTracker = new SelectionTracker();

            IModelUpdaterFactory factory = new ModelUpdaterFactory(model, wsFactory, invoker, fsService, cpRegsitry, userMessage);
            BrowserController controller = new BrowserController(model, factory, selectionTracker, userMessage);

            // Placeholder views fill the files and toolbar slots so BrowserFacade still gets three
            // views.
            IFilesPaneView fv = new DummyFilesPaneView();

            FoldersPaneView fpv = new FoldersPaneView(model, controller, controller, foldersPaneControls, selectionTracker,
                BrowserContextMenuTemplate.ForExplorer(), new DisabledDragNDrop(), iconFactory);
            fpv.AllowRootFolderCollapse = false;

            IToolbarView tv = new DummyToolbarView();

            fpv.ExpandedFoldersChanged += controller.SetExpandedSubfolders;

			// Only the folders pane is registered, with a registry created here instead of the
			// caller's, and an extra true argument used by no other variant.
			controller.Init(new BrowserControlsRegistry(), Common.CollectionUtils.New.List<IBrowserView>(fpv), true);
            CreateErrorHandlers(controller, fpv, model);

            return new BrowserFacade(model, factory, controller, selectionTracker, fv, fpv, tv);
        }

        /// <summary>
        /// Both lists get the same handler types; four of them take a flag that is false for the
        /// active list and true for the silent list.
        /// </summary>
        private void CreateErrorHandlers(BrowserController browser, IFoldersPaneView foldersPaneView, IModelUpdate model)
        {
            CreateActiveHandlers(browser, foldersPaneView, model);
            CreateSilentHandlers(browser, foldersPaneView, model);
        }

        private void CreateActiveHandlers(BrowserController browser, IFoldersPaneView foldersPaneView,
            IModelUpdate model)
        {
            // Handlers are pushed to the front one by one, so if PushFront inserts at the head,
            // ServerChangedErrorHandler ends up first and LoadingErrorHandler last.
            browser.ActiveHandlers.PushFront(new LoadingErrorHandler(foldersPaneView, false));
            browser.ActiveHandlers.PushFront(new UnavailableFolderErrorHandler(browser, model, false));
            browser.ActiveHandlers.PushFront(new RootFolderInaccessibleHandler(browser));
            browser.ActiveHandlers.PushFront(new UserNotLoggedInHandler(foldersPaneView));

            browser.ActiveHandlers.PushFront(new NativeIOErrorHandler(false, browser, model));
            browser.ActiveHandlers.PushFront(new ServerChangedErrorHandler(browser, false));
        }
        private void CreateSilentHandlers(BrowserController browser, IFoldersPaneView foldersPaneView,
            IModelUpdate model)
        {
            // Mirrors CreateActiveHandlers step for step; keep the two orders matching when adding
            // a handler.
            browser.SilentHandlers.PushFront(new LoadingErrorHandler(foldersPaneView, true));
            browser.SilentHandlers.PushFront(new UnavailableFolderErrorHandler(browser, model, true));
            browser.SilentHandlers.PushFront(new RootFolderInaccessibleHandler(browser));
            browser.SilentHandlers.PushFront(new UserNotLoggedInHandler(foldersPaneView));

            browser.SilentHandlers.PushFront(new NativeIOErrorHandler(true, browser, model));
            browser.SilentHandlers.PushFront(new ServerChangedErrorHandler(browser, true));
        }
    }
}
