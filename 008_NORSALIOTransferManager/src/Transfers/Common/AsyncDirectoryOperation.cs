using System;
using System.ComponentModel;
using System.Threading;
using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Common
{
	/// <summary>
	/// Runs a directory job on a background thread and raises Progress, Completed and Error on the
	/// invoker's thread. A job checks StopRequested and calls StopJob to end early; a stopped job
	/// raises no event. A failure of the job reaches Error wrapped in DirectoryOperationException.
	/// </summary>
	public abstract class AsyncDirectoryOperation : IAsyncDirectoryOperation
	{
		private class JobStoppedException : Exception
		{
		}

		private readonly ISynchronizeInvoke invoker;
		private readonly IUserMessage userMessage;
		private volatile bool stopRequested;
		private volatile bool inProgress;
		private Thread thread;

		protected AsyncDirectoryOperation(ISynchronizeInvoke invoker, IUserMessage userMessage)
		{
			this.invoker = invoker;
			this.userMessage = userMessage;
		}

		public event Action<DirectoryOperationException> Error;

		public event NoArgsAction Completed;

		public event NoArgsAction Progress;

		public bool InProgress
		{
			get { return inProgress; }
		}

		protected bool StopRequested
		{
			get { return stopRequested; }
		}

		protected void StopJob()
		{
			throw new JobStoppedException();
		}

		protected void FireProgress()
		{
			Raise(delegate { if (Progress != null) Progress(); });
		}

		protected void Start(NoArgsAction job)
		{
			stopRequested = false;
			inProgress = true;
			thread = new Thread(delegate() { Run(job); });
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop()
		{
			stopRequested = true;
			Thread running = thread;
			if (running != null && running != Thread.CurrentThread) running.Join();
		}

		private void Run(NoArgsAction job)
		{
			try
			{
				job();
				inProgress = false;
				Raise(delegate { if (Completed != null) Completed(); });
			}
			catch (JobStoppedException)
			{
				inProgress = false;
			}
			catch (Exception e)
			{
				inProgress = false;
				DirectoryOperationException error = e as DirectoryOperationException ?? new DirectoryOperationException(e, null);
				Raise(delegate { if (Error != null) Error(error); });
			}
		}

		/// <summary>
		/// Events are raised on the invoker's thread; a handler's failure is shown to the user.
		/// </summary>
		private void Raise(NoArgsAction action)
		{
			try
			{
				if (invoker.InvokeRequired)
					invoker.Invoke(action, new object[0]);
				else
					action();
			}
			catch (Exception e)
			{
				userMessage.ShowError(e);
			}
		}
	}
}
