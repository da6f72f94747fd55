/*
 * Base updater that loads one server folder into the model. DoUpdateModel asks the subclass which
 * folder to load and marks it updated. It then pages the folder's subfolders into the model, and
 * its files when permitted. Virtual hooks let subclasses act when children first arrive, after
 * each batch and after the load. FireFirstDataLoaded is raised once per run, and every WebService
 * access passes through CheckStop.
 */
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.Utils;
using NORSALIO.WS;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Browser.Model.Updater;
using System.Collections.Generic;

namespace NORSALIO.Browser.Model.THRU
{
	public abstract class BaseTHRUFolderLoader : BaseModelUpdater
	{
		private IFTHWebService webService;
		/// <summary>
		/// Reset by each DoUpdateModel and each LoadChildren call respectively, so the one-time
		/// notifications fire once per run.
		/// </summary>
		private bool someDataLoaded = false;
		private bool someChildrenAdded = false;

		protected abstract THRUFolder GetFolderToLoad();

		public BaseTHRUFolderLoader(IFTHWebService service, IModelUpdate model, IModelEntryKey entryKey) : base(model, entryKey)
		{
			webService = service;
		}

		public IFTHWebService WebService
		{
			// CheckStop runs on each access, so every service call below is preceded by a stop
			// check.
			get {CheckStop(); return webService; }
		}

		protected override void DoUpdateModel()
		{
			someDataLoaded = false;
			THRUFolder folder = GetFolderToLoad();
            // The updater's key follows the folder actually chosen, which may differ from the key
            // given to the constructor.
            entryKey = folder.Key;
			Model.EntryUpdated(folder);
			LoadChildren(folder);
		}

		protected bool CanLoadFiles(THRUFolder folder)
		{
			// Files are listed with either READ or SHOW permission; subfolders are listed
			// regardless.
			return PermissionUtil.HasPermission(folder, NORSALIOPermissions.READ) || PermissionUtil.HasPermission(folder, NORSALIOPermissions.SHOW);
		}

		protected void LoadChildren(THRUFolder folder)
		{
			someChildrenAdded = false;
			int foldersLoaded = 0;
			NORSALIOFolderData[] foldersData;
			// Requests CHUNK_SIZE folders at the running offset until a short page arrives. With a
			// chunk of 100 and 230 subfolders, the offsets are 0, 100 and 200. With exactly 200,
			// the third request returns 0 and nothing is added.
			do
			{	foldersData = folder.GetFolders(WebService, foldersLoaded, BrowsingConsts.CHUNK_SIZE);
				NotifyDataLoaded();
				foldersLoaded += foldersData.Length;
				if (foldersData.Length > 0)
				{	AddFoldersToModel(folder, foldersData);
				}
			} while (foldersData.Length == BrowsingConsts.CHUNK_SIZE);

			int filesLoaded = 0;
			if (CanLoadFiles(folder))
			{
				NORSALIOFileData[] filesData;
				do
				{
					filesData = folder.GetFiles(WebService, filesLoaded, BrowsingConsts.CHUNK_SIZE);
					NotifyDataLoaded();
					filesLoaded += filesData.Length;
					if (filesData.Length > 0)
					{	AddFilesToModel(folder, filesData);
					}
				} while (filesData.Length == BrowsingConsts.CHUNK_SIZE);
			}

			// With no children at all, an empty batch still goes through AddFoldersToModel, so
			// BeforeChildrenAdded and its hook run as they do for a non-empty folder.
			if (foldersLoaded + filesLoaded == 0)
			{	NotifyDataLoaded();
				// avoid trying to load this folder again
				AddFoldersToModel(folder, new NORSALIOFolderData[0]);
			}

			AfterDataLoaded();
		}

		protected virtual void AfterDataLoaded() { }
		protected virtual void CanChangeFolder() { }
		protected virtual void AfterFoldersAdd(IList<IModelEntry> entries) { }
		protected virtual void AfterFilesAdd(IList<IModelEntry> entries) { }

		protected void NotifyDataLoaded()
		{
			// Only the first call in a run fires FireFirstDataLoaded; later calls just keep the
			// flag set.
			if (!someDataLoaded)
			{	FireFirstDataLoaded();
			}
			someDataLoaded = true;
		}

		private void BeforeChildrenAdded(IFolder parent)
		{
			// The first batch of a LoadChildren call first adds an empty child list for the parent
			// and calls CanChangeFolder, before any entries are added.
			if (!someChildrenAdded)
			{	Model.Add(parent.Key, New.List<IModelEntry>());
				CanChangeFolder();
			}
			someChildrenAdded = true;
		}

		private void AddFoldersToModel(IFolder parent, NORSALIOFolderData[] folders)
		{
			BeforeChildrenAdded(parent);
			IList<IModelEntry> entries = CreateTHRU.Entries(folders);
			Model.Add(parent.Key, entries);
			AfterFoldersAdd(entries);
		}

		private void AddFilesToModel(IFolder parent, NORSALIOFileData[] files)
		{
			BeforeChildrenAdded(parent);
			IList<IModelEntry> entries = CreateTHRU.Entries(files);
			Model.Add(parent.Key, entries);
			AfterFilesAdd(entries);
		}

	}
}
