/*
 * Holds the browser's model, updater factory, controller, selection tracker and three views, and
 * hands them out through narrower interfaces. The one controller object serves as IBrowser,
 * IBrowserController and context menu notifier. The one selection tracker serves as both selection
 * provider and selection changer. Error handler chains are not stored here; they are read from the
 * controller. Disposal releases the views and the controller only.
 */
using System;
using NORSALIO.Browser.Controller;
using NORSALIO.Browser.ErrorHandler;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.View.FilesPane;
using NORSALIO.Browser.View.FoldersPane;
using NORSALIO.Browser.View.Toolbar;

namespace NORSALIO.Browser
{
	/// <summary>
	/// A simple <c>Facade</c> trough which you can access the <c>Model</c>,
	/// <c>Controller</c> and the <c>View</c> of the <c>Browser</c>.
	/// </summary>
	class BrowserFacade : IBrowserFacade, IDisposable
	{
		private IModelUpdate model;
		private BrowserController browser;
		private SelectionTracker selectionTracker;
		private IFilesPaneView filesPaneView;
		private IFoldersPaneView foldersPaneView;
		private IToolbarView toolbarView;
		private IModelUpdaterFactory updaterFactory;

		/// <summary>
		/// Stores references only; nothing is created, checked or subscribed here.
		/// </summary>
		public BrowserFacade(IModelUpdate model, IModelUpdaterFactory updaterFactory, BrowserController browser, 
			SelectionTracker selectionTracker, IFilesPaneView filesPaneView, IFoldersPaneView foldersPaneView, 
			IToolbarView toolbarView)
		{
			this.model = model;
			this.browser = browser;
			this.selectionTracker = selectionTracker;
			this.filesPaneView = filesPaneView;
			this.foldersPaneView = foldersPaneView;
			this.toolbarView = toolbarView;
			this.updaterFactory = updaterFactory;
		}

		public IModelUpdate Model
		{
			get
			{
				return model;
			}
		}

		public IBrowser Browser
		{
			get
			{
				return browser;
			}
		}

		public IBrowserController Controller
		{
			get
			{
				return browser;
			}
		}

		public ISelectionProvider SelectionProvider 
		{
			get 
			{
				return selectionTracker;
			}
		}

		public ISelectionChanger SelectionChanger
		{
			get
			{
				return selectionTracker;
			}
		}

		public IBrowserContextMenuNotify ContextMenuNotify
		{
			get
			{
				return browser;
			}
		}

		public IFilesPaneView FilesPaneView
		{
			get
			{
				return filesPaneView;
			}
		}

		public IFoldersPaneView FoldersPaneView
		{
			get
			{
				return foldersPaneView;
			}
		}

		public IToolbarView ToolbarView
		{
			get
			{
				return toolbarView;
			}
		}

		/// <summary>
		/// Read from the controller on every access, so a chain the controller replaces is seen
		/// here as well.
		/// </summary>
		public ErrorHandlersChain ActiveHandlers
		{
			get
			{
				return this.browser.ActiveHandlers;
			}
		}

		public ErrorHandlersChain SilentHandlers
		{
			get
			{
				return this.browser.SilentHandlers;
			}
		}

		public IModelUpdaterFactory UpdaterFactory
		{
			get
			{
				return updaterFactory;
			}
		}

		/// <summary>
		/// The three views are disposed first and the controller last; if one Dispose throws, the
		/// later ones are skipped. The model, updater factory and selection tracker are left
		/// untouched.
		/// </summary>
		public void Dispose()
		{
			this.filesPaneView.Dispose();
			
			this.foldersPaneView.Dispose(); 
			
			this.toolbarView.Dispose();

			this.browser.Dispose();
		}
	}
}
