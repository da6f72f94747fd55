/*
 * Calls PerformTask on every registered task from a thread-pool timer every Interval milliseconds.
 * taskLock guards the task list, and the list is copied before each tick. Start and Stop create or
 * dispose the timer. Setting Interval restarts a timer that is running.
 */
using System;
using System.Collections;
using System.Threading;

namespace NORSALIO.Common
{
	public class Scheduler : IScheduler, IDisposable
	{
		public void AddTask(ISchedulerTask task)
		{
			lock(taskLock)
			{
				taskList.Add(task);
			}
		}

		public void RemoveTask(ISchedulerTask task)
		{
			lock(taskLock)
			{
				taskList.Remove(task);
			}
		}

		public IList TaskList
		{
			get
			{
				return taskList;
			}
			set
			{
				taskList = value;
			}
		}

		public long Interval
		{
			get
			{
				return interval;
			}
			set
			{
				lock(this)
				{
					interval = value;
					if(timer != null)
					{
						Stop();
						Start();
					}
				}
			}
		}

		public void Start()
		{
			Stop();
			
			// The first tick comes one interval after Start; an interval of 0 fires once
			// immediately.
			timer = new Timer(new TimerCallback(OnTimer), null, interval, interval);
		}

		public void Stop()
		{
			lock(this)
			{
				if(timer != null)
				{
					WaitHandle timerDone = new ManualResetEvent(true);
					timer.Dispose(timerDone);
					// A running callback is not waited for: its tasks wait for the GUI thread, which calls Stop
					timerDone.WaitOne();
					timer = null;
				}
			}
		}

		private void OnTimer(object state)
		{
			// The field is read once, so swapping TaskList during a tick does not affect that
			// tick; a null list skips the tick.
			IList tasks = taskList;
			if (tasks != null)
			{
				ArrayList snapshot;
				lock(taskLock)
				{
					// Tasks run outside the lock, so they may call AddTask or RemoveTask; a task
					// removed mid-tick can still run this once.
					snapshot = new ArrayList(tasks);
				}
				foreach (ISchedulerTask task in snapshot)
					task.PerformTask();
			}
		}

		#region IDisposable Members

		public virtual void Dispose()
		{
			Stop();
		}

		#endregion

		private readonly object taskLock = new object();
		private IList taskList = new ArrayList();
		private long interval;
		private System.Threading.Timer timer;
	}
}
