/*
 * Fills the model for one folder key. A root sentinel key is first replaced by the strategy's root
 * folder. The folder is then refreshed, and its content is added portion by portion as the loading
 * strategy reports it.
 */
using NORSALIO.Browser.Model.Updater;
using NORSALIO.Browser.ErrorHandler;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Platform;
namespace NORSALIO.Browser.Model.FS
{
	/// <summary>
	/// Loads a FSFolder from the file system
	/// </summary>
	public class FSObjectsLoader : BaseModelUpdater {
		
		private IFolderLoadingStrategy loadingStrategy;
		bool setCurrentFolder = true;
		
		public FSObjectsLoader(IModelUpdate model, IModelEntryKey entryKey, IFolderLoadingStrategy loadingStrategy)
			: base(model, entryKey) {
			this.loadingStrategy = loadingStrategy;
		}
		
		public bool ChangeCurrentFolder {
			get { return setCurrentFolder; }
			set { setCurrentFolder = value; }
		}
		
		protected override void DoUpdateModel() {
				if (entryKey == RootEntryKey.INSTANCE){
					var root = loadingStrategy.GetRoot();
					Model.Add(entryKey, Common.CollectionUtils.New.List<IModelEntry>(root));
					// Retargets the updater so the rest of this run, and the entry re-read in
					// UpdateModel, use the real root key.
					this.entryKey = root.Key;
				}
				var folder = (FSFolder)Model.GetEntry(entryKey);
				LoadModel(folder);
		}

		private void LoadModel(FSFolder folder) {
			var loaded = this.loadingStrategy.Refresh(folder);
			this.Model.EntryUpdated(loaded);
			// Each Model access checks Stop, so a stopped updater throws inside this callback. On
			// the first portion the current folder is switched and FirstDataLoaded is fired before
			// that content is added.
			this.loadingStrategy.LoadFolder(this.Model, folder, args => {
				if (args.IsFirstDataPortion){
					if (setCurrentFolder)
						ChangeFolder(folder);
					FireFirstDataLoaded();
				}
				Model.Add(args.Parent.Key, args.Content);
			});
		}

	}
}
