/*
 * Runs a list of model updaters in order, as one update for a single folder, and re-raises their
 * first-data, folder-change and error events. An error event from any child sets an interruption
 * flag that makes the loop skip the remaining updaters. An exception thrown out of an updater ends
 * the loop and is reported as an ErrorUpdating event. AfterModelUpdate always fires, marked as
 * failed if either case occurred.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Browser.ErrorHandler;
using NORSALIO.Common;
using NORSALIO.Common.Utils;

namespace NORSALIO.Browser.Model.Updater
{
	public class CompositeModelUpdater : IModelUpdater, IModelUpdaterEvents
	{
		private List<IModelUpdater> updatersList;
		private IModelEntry folder;
		private bool updateInterrupted = false;

		public CompositeModelUpdater(List<IModelUpdater> updatersList, IModelEntry folder)
		{
			this.updatersList = updatersList;
			this.folder = folder;
			Subscribe(updatersList);
		}

		private void Subscribe(List<IModelUpdater> list)
		{
			foreach (IModelUpdater updater in list)
			{
				updater.ErrorUpdating += OnErrorUpdating;
				updater.FirstDataLoaded += OnFirstDataLoaded;
				updater.BeforeFolderChange += OnBeforeFolderChange;
			}
		}

		public void UpdateModel()
		{
			bool updateCompletedWithErrors = false;
			try
			{
                Common.CollectionUtils.Fire.Event(BeforeModelUpdate, folder);
				// The flag is reset on every run, so an interruption from an earlier run does not
				// skip updaters now.
				updateInterrupted = false;
                Common.CollectionUtils.Fire.Event(BeforeModelUpdate, folder);
				updatersList.ForEach(delegate(IModelUpdater updater) { if (!updateInterrupted) { updater.UpdateModel(); } });
			}
			catch (Exception e)
			{
				updateCompletedWithErrors = true;
                Common.CollectionUtils.Fire.Event(ErrorUpdating, new BrowsingErrorArgs(folder, e, folder.Key));
			}
			finally
			{
                // This runs in finally, so listeners get completion even after an exception. An
                // interruption also counts as completed with errors.
                Common.CollectionUtils.Fire.Event(AfterModelUpdate, new UpdateCompletedArgs(updateCompletedWithErrors || updateInterrupted, folder));
			}
		}

		public void Stop()
		{
			// Stop is forwarded to every child updater, whether or not it ran.
			updatersList.ForEach(delegate(IModelUpdater updater) { updater.Stop(); });
		}

		public event Action<IModelEntry> BeforeModelUpdate;

		public event Action<UpdateCompletedArgs> AfterModelUpdate;

		public event NoArgsAction FirstDataLoaded;

		public event Action<IFolder> BeforeFolderChange;

		public event Action<BrowsingErrorArgs> ErrorUpdating;

		private void OnFirstDataLoaded()
		{
            Common.CollectionUtils.Fire.Event(FirstDataLoaded);
		}

		private void OnBeforeFolderChange(IFolder newFolder)
		{
            Common.CollectionUtils.Fire.Event(BeforeFolderChange, newFolder);
		}

		private void OnErrorUpdating(BrowsingErrorArgs args)
		{
			// The flag is set before re-raising, so the ForEach in UpdateModel skips every updater
			// after the failing one.
			updateInterrupted = true;
            Common.CollectionUtils.Fire.Event(ErrorUpdating, args);
		}
	}
}
