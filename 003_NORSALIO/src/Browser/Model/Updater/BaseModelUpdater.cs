/*
 * Runs one model update as a template. UpdateModel checks for stop, fires BeforeModelUpdate, calls
 * the subclass's DoUpdateModel, re-reads the entry, and fires AfterModelUpdate on every path. Stop
 * only sets a flag; the next Model read or CheckStop then throws the internal stop exception,
 * which UpdateModel swallows without reporting an error. Other exceptions are logged and raised
 * through ErrorUpdating. Subclasses publish progress through ChangeFolder, FolderUpdated and
 * FireFirstDataLoaded.
 */
using System;
using NORSALIO.Browser.ErrorHandler;
using log4net;

namespace NORSALIO.Browser.Model.Updater
{
	public abstract class BaseModelUpdater : IModelUpdater, IModelUpdaterEvents {
		
		private static readonly ILog log = LogManager.GetLogger(typeof(BaseModelUpdater));

		private IModelUpdate model;
		private bool stopped = false;
		protected IModelEntryKey entryKey;
		
		public BaseModelUpdater(IModelUpdate model, IModelEntryKey entryKey){
			this.model = model;
			this.entryKey = entryKey;
		}
		
		public IModelUpdate Model { 
			get { 
				// Every access is a cancellation point, including accesses inside subclass
				// callbacks.
				CheckStop();
				return model; 
			} 
		}
		
		protected abstract void DoUpdateModel();

		public void UpdateModel() {
			IModelEntry modelEntry = null;
			bool completedWithError = false; 
			try {
				try {
					CheckStop();
					modelEntry = this.Model.GetEntry(entryKey);
					FireBeforeModelUpdate(modelEntry);
					DoUpdateModel();
				}
				catch (UpdaterStoppedException){
					// A stopped run returns quietly; the finally still fires AfterModelUpdate,
					// with completedWithError false.
					return;
				}
				catch (Exception e){
					log.Error("Model updater:" + GetType(), e);
					completedWithError = true;
					FireErrorUpdating(modelEntry, entryKey, e);
					return;
				}
				try{
					// Re-read because DoUpdateModel may have replaced the entry or retargeted
					// entryKey, as FSObjectsLoader does for the root.
					modelEntry =  this.Model.GetEntry(entryKey);
				}
				catch (UpdaterStoppedException){
					return;
				}
				catch (Exception e){
					log.Error("Model updater:" + GetType(), e);
					completedWithError = true;
					FireErrorUpdating(modelEntry, entryKey, e);
				}
			}
			finally{
				FireAfterModelUpdate(modelEntry, completedWithError);
			}
		}
		
		public void Stop(){
			stopped = true;
		}
		
		protected void CheckStop()
		{
			if (stopped) throw new UpdaterStoppedException();
		}
		
		internal class UpdaterStoppedException : Exception {
		}

		
		protected void FolderUpdated(IFolder folder) {
			// Reads the model field directly, which skips the stop check, and notifies only for
			// folders the model already holds.
			IModelEntry oldEntry = model.GetEntry(folder.Key);
			if (oldEntry != null){
				model.EntryUpdated(folder);
			}
		}
		
		protected void ChangeFolder(IFolder newFolder) {
			// Listeners see the new folder before CurrentFolder is assigned.
			Common.CollectionUtils.Fire.Event(beforeFolderChange, newFolder);
			model.CurrentFolder = newFolder;
		}
		
		protected void FireFirstDataLoaded()
		{
			Common.CollectionUtils.Fire.Event(firstDataLoaded);
		}

		private event Action<IModelEntry> beforeModelUpdate;
		public event Action<IModelEntry> BeforeModelUpdate {
			add { beforeModelUpdate += value; }
			remove { beforeModelUpdate -= value; }
		} 
		
		private event Action<UpdateCompletedArgs> afterModelUpdate;
		public event Action<UpdateCompletedArgs> AfterModelUpdate {
			add { afterModelUpdate += value; }
			remove { afterModelUpdate -= value; }
		}
		
		private event Common.Utils.NoArgsAction firstDataLoaded;
		public event Common.Utils.NoArgsAction FirstDataLoaded {
			add { firstDataLoaded += value; }
			remove { firstDataLoaded -= value; }
		} 

		private event Action<IFolder> beforeFolderChange;
		public event Action<IFolder> BeforeFolderChange {
			add { beforeFolderChange += value; }
			remove { beforeFolderChange -= value; }
		}
			
		private event Action<BrowsingErrorArgs> errorUpdating;
		public event Action<BrowsingErrorArgs> ErrorUpdating {
			add { errorUpdating += value; }
			remove { errorUpdating -= value; }
		}
		
		private void FireBeforeModelUpdate(IModelEntry modelEntry){
			Common.CollectionUtils.Fire.Event(beforeModelUpdate, modelEntry);
		}
		
		private void FireAfterModelUpdate(IModelEntry modelEntry, bool completedWithError){
			Common.CollectionUtils.Fire.Event(afterModelUpdate, new UpdateCompletedArgs(completedWithError, modelEntry));
		}
		
		private void FireErrorUpdating(IModelEntry modelEntry, IModelEntryKey key, Exception error){
			Common.CollectionUtils.Fire.Event(errorUpdating, new BrowsingErrorArgs(modelEntry, error, key));
		}
	}
}
