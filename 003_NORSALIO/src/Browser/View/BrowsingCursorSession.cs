using System;
using NORSALIO.Browser.ErrorHandler;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.Updater;
using NORSALIO.Common.GUI;
using NORSALIO.Common.Utils;

namespace NORSALIO.Browser.View
{
	/// <summary>
    /// This class sets <c>Explorer</c> or <c>AddIn</c> in BusyCursor state 
	/// for appropriate model update.
    /// </summary>
	public class BrowsingCursorSession
	{
		IModelUpdater updater;
		WaitCursor.Session cursorSession = null;
		/// <summary>
		/// The timer delays the cursor restore by 150 after the update ends, instead of restoring
		/// it at once.
		/// </summary>
		OneShotTimer cursorTimer = new OneShotTimer(150);
		bool disposed = false;

		public BrowsingCursorSession(IModelUpdater modelUpdater)
		{
			updater = modelUpdater;
			updater.AfterModelUpdate += new Action<UpdateCompletedArgs>(AfterModelUpdate);
			updater.ErrorUpdating += new Action<BrowsingErrorArgs>(ErrorUpdating);
			updater.BeforeModelUpdate += new Action<IModelEntry>(BeforeModelUpdate);
			cursorTimer.Tick +=new NoArgsAction(RestoreCursor);
		}

		private void BeforeModelUpdate(IModelEntry entry)
		{
			// Each call replaces cursorSession. RestoreCursor disposes only the latest one.
			cursorSession = WaitCursor.Global();
		}

		private void ErrorUpdating(BrowsingErrorArgs args)
		{
			// An update error ends the session the same way as a completed update.
			Dispose();
		}

		private void RestoreCursor()
		{
			if(cursorSession != null)
			{
				cursorSession.Dispose();
				cursorSession = null;
			}
			
			// The timer is disposed after its tick, so this object serves a single update.
			cursorTimer.Dispose();
		}

		/// <summary>
		/// Event triggered when the model and view are updated. In it we signal the
		/// end of the browser update. 
		/// </summary>
		private void AfterModelUpdate(UpdateCompletedArgs args)
		{
			Dispose();
		}

		/// <summary>
		/// Blocks notifications from <c>Updater</c> about end/error operaitons. 
		/// </summary>
		private void Dispose()
		{
			// The flag makes the end run once even if both the error and completion events fire.
			// After that, no further updater events reach this object.
			if(!disposed)
			{
				disposed = true;
				cursorTimer.Start();
				// Removing a new delegate works because delegate equality compares target and
				// method.
				updater.BeforeModelUpdate -= new Action<IModelEntry>(BeforeModelUpdate);
				updater.AfterModelUpdate -= new Action<UpdateCompletedArgs>(AfterModelUpdate);
				updater.ErrorUpdating -= new Action<BrowsingErrorArgs>(ErrorUpdating);
			}
		}
	}
}
