/*
 * Assembles a complete IBrowserFacade from parts that do no real work. The facade creates every
 * view, controller, browser, model and updater factory once in its constructor and hands out those
 * same instances, while the error handler chains are rebuilt on each read. The other classes here
 * implement the model, updater, selection and view interfaces so that reads return empty or fixed
 * values, writes are ignored and no event is raised by normal use. Each
 * ToDisableEventNotUseWarnings method is the only code that raises its class's events, and it
 * passes null arguments.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Browser.Controller;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.View;
using NORSALIO.Browser.View.FilesPane;
using NORSALIO.Browser.View.FoldersPane;
using NORSALIO.Browser.View.Toolbar;
using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.Browser.ErrorHandler;

namespace NORSALIO.Browser.Dummy
{
    public class DummyBrowserFacade : IBrowserFacade, IDisposable
    {
        private IToolbarView toolbarView;
        private IFoldersPaneView foldersPaneView;
        private IFilesPaneView filesPaneView;

        private IBrowserContextMenuNotify contextMenuNotify;
        private ISelectionProvider selectionProvider;
        /// <summary>
        /// Created at declaration and not in the constructor, unlike the other parts; it is exposed
        /// through ISelectionChanger.
        /// </summary>
        private DummySelectionChanger selectionChanger = new DummySelectionChanger();
        private IBrowserController controller;
        private IBrowser browser;
        private IModelUpdate model;
        private IModelUpdaterFactory updaterFactory;

        /// <summary>
        /// All parts are built here once, so repeated reads of Model, Browser, Controller and the
        /// views return the same objects for the facade's lifetime.
        /// </summary>
        public DummyBrowserFacade()
        {
            this.toolbarView = new DummyToolbarView();
            this.foldersPaneView = new DummyFoldersPaneView();
            this.filesPaneView = new DummyFilesPaneView();
            this.contextMenuNotify = new DummyContextMenuNotify();
            this.selectionProvider = new DummySelectionProvider();
            this.controller = new DummyBrowserController();
            this.browser = new DummyBrowser();
            this.model = new DummyModel();
            this.updaterFactory = new DummyUpdaterFactory();
        }

        /// <summary>
        /// DummyModel implements both IModelUpdate and IModel, so this single object serves both
        /// roles.
        /// </summary>
        public IModelUpdate Model
        {
            get { return this.model; }
        }

        public IBrowser Browser
        {
            get { return this.browser; }
        }

        public IBrowserController Controller
        {
            get { return this.controller; }
        }

        public ISelectionProvider SelectionProvider
        {
            get { return this.selectionProvider; }
        }

        public ISelectionChanger SelectionChanger
        {
            get { return selectionChanger; }
        }

        public IBrowserContextMenuNotify ContextMenuNotify
        {
            get { return this.contextMenuNotify; }
        }

        public IFilesPaneView FilesPaneView
        {
            get { return this.filesPaneView; }
        }

        public IFoldersPaneView FoldersPaneView
        {
            get { return this.foldersPaneView;}
        }

        public IToolbarView ToolbarView
        {
            get { return this.toolbarView; }
        }

        /// <summary>
        /// Like the controller's chains, this one is created new on every read around a fresh
        /// DummyUserMessage, so handlers added to a returned chain are not kept.
        /// </summary>
        public ErrorHandlersChain ActiveHandlers
        {
            get 
            { 
                return ErrorHandlersChain.DefaultHandlers(new DummyUserMessage());
            }
        }

        public ErrorHandlersChain SilentHandlers
        {
            get
            {
                return ErrorHandlersChain.DefaultHandlers(new DummyUserMessage());
            }
        }

        #region IDisposable
        /// <summary>
        /// Nothing is released: the parts hold no resources, and the views' own Dispose methods are
        /// not called from here.
        /// </summary>
        public void Dispose()
        {

        }
        #endregion


        public IModelUpdaterFactory UpdaterFactory
        {
            get { return this.updaterFactory; }
        }


        public ErrorHandlersChain SilentRefreshHandlers
        {
            get { return ErrorHandlersChain.DefaultHandlers(new DummyUserMessage()); }
        }
    }

    #region other stuff =============================================

    /// <summary>
    /// Implements the updater and its events. UpdateModel and Stop return at once, so no update
    /// ever starts and no event fires during normal use.
    /// </summary>
    public class DummyModelUpdater : IModelUpdater, IModelUpdaterEvents
    {
        public event Action<IModelEntry> BeforeModelUpdate;
        public event Action<Model.Updater.UpdateCompletedArgs> AfterModelUpdate;
        public event NoArgsAction FirstDataLoaded;
        public event Action<IFolder> BeforeFolderChange;
        public event Action<BrowsingErrorArgs> ErrorUpdating;

        /// <summary>
        /// Raises every event with null or no arguments and no null checks, so it needs a handler
        /// on each of the five events.
        /// </summary>
        public void ToDisableEventNotUseWarnings()
        {
            BeforeModelUpdate(null);
            AfterModelUpdate(null);
            FirstDataLoaded();
            BeforeFolderChange(null);
            ErrorUpdating(null);
        }

        public void UpdateModel()
        {
        }

        public void Stop()
        {
        }
    }

    /// <summary>
    /// Selection requests are ignored, so the provider's selection never grows.
    /// </summary>
    public class DummySelectionChanger : ISelectionChanger
    {
        public void AddToSelection(IModelEntry entry)
        {
        }
    }

    /// <summary>
    /// The context menu event is declared but raised only by ToDisableEventNotUseWarnings, with a
    /// null argument.
    /// </summary>
    class DummyContextMenuNotify : IBrowserContextMenuNotify
    {
        public event Action<ContextMenuArgs> BeforeShowContextMenu;

        public void ToDisableEventNotUseWarnings()
        {
            BeforeShowContextMenu(null);
        }
    }

    class DummyFilesPaneView : IFilesPaneView, IDisposable
    {
        public event Action<RenameEventArgs> BeforeRename;
        public event Action<RenameEventArgs> AfterRename;
        public event Action<IList<IModelEntry>> ItemsActivated;

        #region IView members ==================================

        /// <summary>
        /// Every entry passes the filter, and assigning a new filter has no effect, so each read
        /// returns the accept-all predicate again.
        /// </summary>
        public Predicate<IModelEntry> ContentsFilter
        {
            get { return Common.CollectionUtils.Accept.Any<IModelEntry>(); }
            set { }
        }

        /// <summary>
        /// The post-processor does nothing to each item, and assigned processors are discarded.
        /// </summary>
        public Action<Common.GUI.IControlItem> ItemPostProcessor
        {
            get { return Common.CollectionUtils.ApplyTo<Common.GUI.IControlItem>.Nothing; }
            set { }
        }

        #endregion

        /// <summary>
        /// Each read returns a new empty list, so entries added to it are lost and assigned
        /// selections are dropped.
        /// </summary>
        public List<IModelEntry> Selection
        {
            get { return new List<IModelEntry>(); }
            set {}
        }

        public void Focus()
        {
        }

        public void Rename(IModelEntry entry)
        {
        }

        #region IDisposable members =========================================

        public void Dispose()
        {
        }

        #endregion


        /// <summary>
        /// Needs a handler on all three events, since each is invoked with null without a check.
        /// </summary>
        public void ToDisableEventNotUseWarnings()
        {
            BeforeRename(null);
            AfterRename(null);
            ItemsActivated(null);
        }
    }

    class DummyFoldersPaneView : IFoldersPaneView, IDisposable
    {
        public event Action<System.Collections.ObjectModel.ReadOnlyCollection<IFolder>> ExpandedFoldersChanged;
        public event Action<RenameEventArgs> BeforeRename;
        public event Action<RenameEventArgs> AfterRename;
        public event Action<IList<IModelEntry>> ItemsActivated;

        #region IView members ==================================

        /// <summary>
        /// Like the files pane filter, this accepts every folder and ignores assignments.
        /// </summary>
        public Predicate<IFolder> FoldersFilter
        {
            get
            {
                return Common.CollectionUtils.Accept.Any<IFolder>();
            }
            set
            { }
        }

        public Action<Common.GUI.IControlItem> NodePostProcessor
        {
            get { return Common.CollectionUtils.ApplyTo<Common.GUI.IControlItem>.Nothing; }
            set { }
        }

        #endregion

        /// <summary>
        /// Always empty: a new list on each read, and assigned folder sets are dropped, so
        /// RestoreExpandedFolders has nothing to restore.
        /// </summary>
        public IList<IFolder> ExpandedFolders
        {
            get { return new List<IFolder>(); }
            set {}
        }

        public void UpdateView()
        {}
        
        public void RestoreExpandedFolders()
        {}

        public void Rename(IModelEntry entry)
        { }

        public void Expand(IFolder folder)
        {}

        public void MarkError(IModelEntry entry)
        { }

        #region IDisposable members =========================================

        public void Dispose()
        {
            
        }

        #endregion


        public void ToDisableEventNotUseWarnings()
        {
            ExpandedFoldersChanged(null);
            BeforeRename(null);
            AfterRename(null);
            ItemsActivated(null);
        }

        /// <summary>
        /// Always false; writes are ignored.
        /// </summary>
        public bool AllowRootFolderCollapse
        {
            get { return false; }
            set { }
        }
    }

    /// <summary>
    /// Serves as both the updatable and the readable model. Every folder query resolves to
    /// RootEntry.INSTANCE and every list is empty. Additions, removals and cleaning change nothing.
    /// </summary>
    class DummyModel : IModelUpdate, IModel
    {
        #region IModelUpdate members ==================================

        public event Action<FolderChangeEventArgs> AfterDataAdded;
        public event Action<FolderChangeEventArgs> AfterDataUpdate;
        public event Action<FolderChangeEventArgs> BeforeDataRemove;
        public event Action<IFolder> BeforeFolderClean;
        public event Action<IFolder> CurrentFolderChanged;
        public event NoArgsAction HistoryItemsRemoved;

        public void Add(IModelEntryKey entryKey, IList<IModelEntry> children)
        {}

        public void Remove(IModelEntryKey entryKey, IList<IModelEntry> children)
        {}

        public void Remove(IModelEntryKey entryKey)
        { }

        public void Clean(IFolder folder)
        {}

        /// <summary>
        /// Returns the same instance, not a copy, so the clone and the original are one object.
        /// </summary>
        public IModelUpdate Clone()
        {
            return this;
        }

        public void EntryUpdated(IModelEntry entry)
        {}

        #endregion

        #region IModel members =========================================

        /// <summary>
        /// No key resolves to an entry. When HistoryTracker.RemoveFromHistory calls this, its
        /// folderEntry is therefore null, and IsDescendantOf below returns false for it.
        /// </summary>
        public IModelEntry GetEntry(IModelEntryKey key)
        {
            return null;
        }

        public IFolder Root
        {
            get { return RootEntry.INSTANCE; }
        }

        /// <summary>
        /// Every entry, including the root, reports the root as its parent.
        /// </summary>
        public IFolder GetParent(IModelEntry entry)
        {
            return RootEntry.INSTANCE;
        }

        /// <summary>
        /// A new empty read-only collection is returned on each call, for children and for siblings
        /// alike.
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<IModelEntry> GetChildren(IModelEntry entry)
        {
            return new System.Collections.ObjectModel.ReadOnlyCollection<IModelEntry>(new IModelEntry[0]);
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<IModelEntry> GetSiblings(IModelEntry entry)
        {
            return new System.Collections.ObjectModel.ReadOnlyCollection<IModelEntry>(new IModelEntry[0]);
        }

        /// <summary>
        /// No entry is ever a descendant, so HistoryTracker.Remove drops history folders only by
        /// key match.
        /// </summary>
        public bool IsDescendantOf(IFolder parent, IModelEntry entry)
        {
            return false;
        }

        /// <summary>
        /// Always the root, and assignments are ignored, so the current folder cannot change.
        /// </summary>
        public IFolder CurrentFolder
        {
            get { return RootEntry.INSTANCE; }
            set { }
        }

        public IList<IModelEntry> CurrentContents
        {
            get { return new List<IModelEntry>(); }
        }

        #endregion
        
        /// <summary>
        /// Each read builds a new tracker with a SimpleInvoker over this model. History pushed into
        /// one returned tracker is gone on the next read, and each new tracker starts from
        /// EmptyState.
        /// </summary>
        public HistoryTracker History
        {
            get { return new HistoryTracker(new SimpleInvoker(), this);}
        }

        /// <summary>
        /// Raises five of the six events with null arguments; HistoryItemsRemoved is not raised
        /// here. Each event needs a subscriber, because there is no null check.
        /// </summary>
        public void ToDisableEventNotUseWarnings()
        {
            AfterDataAdded(null);
            AfterDataUpdate(null);
            BeforeDataRemove(null);
            BeforeFolderClean(null);
            CurrentFolderChanged(null);
        }
    }
    #endregion
}
