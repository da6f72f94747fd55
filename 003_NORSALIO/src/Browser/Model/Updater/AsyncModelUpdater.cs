/*
 * Wraps another updater so that UpdateModel returns at once: a new background thread runs the
 * wrapped UpdateModel. Each event of the wrapped updater is forwarded through Fire.Using(invoker),
 * so subscribers here receive it on the invoker's thread. An exception from the update is logged
 * and shown to the user on that thread as well.
 */
using System;
using System.ComponentModel;
using System.Threading;
using NORSALIO.Browser.ErrorHandler;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Utils;
using log4net;

namespace NORSALIO.Browser.Model.Updater
{
	/// <summary>
	/// Runs an updater on a background thread; its events are raised on the invoker's thread.
	/// </summary>
	public class AsyncModelUpdater : IModelUpdater
	{
		private static readonly ILog log = LogManager.GetLogger(typeof(AsyncModelUpdater));

		private readonly IModelUpdater updater;
		private readonly ISynchronizeInvoke invoker;
		private readonly IUserMessage userMessage;

		public AsyncModelUpdater(IModelUpdater updater, ISynchronizeInvoke invoker, IUserMessage userMessage)
		{
			this.updater = updater;
			this.invoker = invoker;
			this.userMessage = userMessage;
			// The forwarding handlers are attached once and never detached. They read the private
			// event fields when they fire, so subscribers added later still get the events.
			updater.BeforeModelUpdate += delegate(IModelEntry entry) { Fire.Using(invoker).Event(beforeModelUpdate, entry); };
			updater.AfterModelUpdate += delegate(UpdateCompletedArgs args) { Fire.Using(invoker).Event(afterModelUpdate, args); };
			updater.FirstDataLoaded += delegate { Fire.Using(invoker).Event(firstDataLoaded); };
			updater.BeforeFolderChange += delegate(IFolder folder) { Fire.Using(invoker).Event(beforeFolderChange, folder); };
			updater.ErrorUpdating += delegate(BrowsingErrorArgs args) { Fire.Using(invoker).Event(errorUpdating, args); };
		}

		public void UpdateModel()
		{
			// Each call starts its own thread, so two calls run two updates at the same time.
			Thread thread = new Thread(Run);
			// A background thread does not keep the process alive when the application exits.
			thread.IsBackground = true;
			thread.Start();
		}

		/// <summary>
		/// An exception left unhandled on this thread would end the process, so it is caught here.
		/// It is logged, then passed to the user message through the invoker without waiting.
		/// </summary>
		private void Run()
		{
			try
			{
				updater.UpdateModel();
			}
			catch (Exception e)
			{
				log.Error("Asynchronous model update", e);
				Call.Using(invoker).Async(userMessage.ShowError, e);
			}
		}

		/// <summary>
		/// Only forwards the request to the wrapped updater; it does not wait for the thread to
		/// finish.
		/// </summary>
		public void Stop()
		{
			updater.Stop();
		}

		/// <summary>
		/// Each public event keeps its handlers in a private event, and the constructor's
		/// forwarders invoke that private event.
		/// </summary>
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

		private event NoArgsAction firstDataLoaded;
		public event NoArgsAction FirstDataLoaded {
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
	}
}
