/*
 * Exposes a main form and forwards the browser facade members to whichever facade is currently
 * wired in. When null is assigned, and again after Dispose, it substitutes dummy objects, so
 * callers never hold a null form or facade. Its helper methods refresh or extend model folders
 * only while the entry or parent in question still resolves in the model. A server change triggers
 * a login to the default server, passed through the invoker supplied at construction.
 */
namespace NORSALIO.TransferManager.Explorer
{
	using System.Collections.Generic;
	using System.ComponentModel;

	using NORSALIO.Browser;
	using NORSALIO.Browser.Controller;
	using NORSALIO.Browser.Dummy;
	using NORSALIO.Browser.ErrorHandler;
	using NORSALIO.Browser.Model;
	using NORSALIO.Browser.Model.THRU;
	using NORSALIO.Browser.View.FilesPane;
	using NORSALIO.Browser.View.FoldersPane;
	using NORSALIO.Browser.View.Toolbar;
	using NORSALIO.Common.Utils;
	using NORSALIO.Common.Exceptions;
	using Distribution.Processing;
	using Utils;

	public class ExplorerMediator : IExplorerMediatorInit, IExplorerMediator, IBrowserFacade, System.IDisposable, IServerChangeListener
	{
		private IExplorerMainForm mainForm;

		private IBrowserFacade facade;

		private ISynchronizeInvoke invoker;

		public ExplorerMediator(ISynchronizeInvoke invoker)
		{
			this.invoker = invoker;
			// Starts with dummies so the mediator can be used before the init setters run.
			InitDummy();
		}

		#region IExplorerMediatorInit Members

		IExplorerMainForm IExplorerMediatorInit.MainForm
		{
			set
			{
				// A null value falls back to a fresh dummy instead of storing null.
				this.mainForm = value != null ? value : GetDummyMainForm();
			}
		}


		IBrowserFacade IExplorerMediatorInit.BrowserFacade
		{
			set
			{
				this.facade = value != null ? value : GetDummyBrowserFacade();
			}
		}


		#endregion

		public IExplorerMainForm MainForm
		{
			get { return mainForm; }
		}

		public void SilentRefreshParent(IModelEntry entry)
		{
			// ignore removed entries
			if (Model.GetEntry(entry.Key) == null) return;

			// The root folder is never silently refreshed; only a parent other than Model.Root is.
			IFolder parent = Model.GetParent(entry);
			if (!Model.Root.Equals(parent))
				this.Browser.SilentRefresh(parent);
		}

		public void SilentRefreshTHRUFolder(THRUFolderKey folderKey)
		{
			// A key that no longer resolves gives null, and nothing is refreshed; the cast assumes
			// the key names a folder.
			IFolder folder = (IFolder)Model.GetEntry(folderKey);
			if (folder != null)
				this.Browser.SilentRefresh(folder);
		}

		/// <summary>
		/// Adds the entries to the folder when it is loaded in the model, and selects them when
		/// that folder is the current one.
		/// </summary>
		public void AddWithSelection(IModelEntryKey parentFolderKey, List<IModelEntry> entries)
		{
			// Nothing is added if the parent folder is not loaded in the model.
			IModelEntry parent = Model.GetEntry(parentFolderKey);
			if (parent == null) return;
			Model.Add(parentFolderKey, entries);
			// Entries are selected only when their parent is the current folder, so entries added
			// to a folder not on screen are added but not selected.
			if (parent.Equals(Model.CurrentFolder))
				entries.ForEach(SelectionChanger.AddToSelection);
		}

		#region IBrowserFacade Members

		public IModelUpdate Model
		{
			get { return facade.Model; }
		}

		public IBrowser Browser
		{
			get { return facade.Browser; }
		}

		public IBrowserController Controller
		{
			get { return facade.Controller; }
		}

		public ISelectionProvider SelectionProvider
		{
			get { return facade.SelectionProvider; }
		}

		public ISelectionChanger SelectionChanger
		{
			get { return facade.SelectionChanger; }
		}

		public IBrowserContextMenuNotify ContextMenuNotify
		{
			get { return facade.ContextMenuNotify; }
		}

		public IFilesPaneView FilesPaneView
		{
			get { return facade.FilesPaneView; }
		}

		public IFoldersPaneView FoldersPaneView
		{
			get { return facade.FoldersPaneView; }
		}

		public IToolbarView ToolbarView
		{
			get { return facade.ToolbarView; }
		}

		public ErrorHandlersChain ActiveHandlers
		{
			get { return facade.ActiveHandlers; }
		}

		public ErrorHandlersChain SilentHandlers
		{
			get { return facade.SilentHandlers; }
		}

		public IModelUpdaterFactory UpdaterFactory
		{
			get { return facade.UpdaterFactory; }
		}

		public ErrorHandlersChain SilentRefreshHandlers
		{
			get { return facade.SilentHandlers; }
		}

		#endregion

		/// <summary>
		/// After the real facade is disposed, the dummies are swapped back in, so later calls reach
		/// no-op objects rather than the disposed facade.
		/// </summary>
		public void Dispose()
		{
			((System.IDisposable)facade).Dispose();
			InitDummy();
		}

		private void InitDummy()
		{
			this.mainForm = GetDummyMainForm();
			this.facade = GetDummyBrowserFacade();
		}

		private IExplorerMainForm GetDummyMainForm()
		{
			return new DummyMainForm();
		}

		private IBrowserFacade GetDummyBrowserFacade()
		{
			return new DummyBrowserFacade();
		}

		#region IServerChangeListener Members

		public void ServerChanged()
		{
			// The login is handed to the invoker given to the constructor rather than run directly
			// on the thread that reports the change.
			Call.Using(invoker).Method(
				() =>
					{
						Controller.Login(WS.ServerKeys.Default);
					});
		}

		#endregion
	}
}
