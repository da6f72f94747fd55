using System;
using System.ComponentModel;
using System.Threading;
using NORSALIO.Common.CollectionUtils;

namespace NORSALIO.Common.Utils
{
    /// <summary>
    /// Implementation of asynchronous job. Repeated invocations are serialized, e.g. only one instance of the
    /// thread is run simultaneously
    /// </summary>
    public class ThreadWorker<T>
    {
        private ISynchronizeInvoke invoke;
        
        public event Action<T> DoWork;
        public event Action<int> ProgressChanged;
        public event Action<Exception> Finished;

        private bool isCanceled = false;
        private bool isRunning = false;
        /// <summary>
        /// Starts signalled, so WaitForCompletion returns at once when no job has run.
        /// </summary>
        private ManualResetEvent finish = new ManualResetEvent(true);
        
        private object isRunningMutex = new object();
        private object isCanceledMutex = new object();

        public ThreadWorker(ISynchronizeInvoke invoke) {
            this.invoke = invoke;
        }

        /// <summary>
        /// Start a new job
        /// </summary>
        /// <param name="param"></param>
        public void Start(T param) {
            // A second Start while a job runs is rejected; wait for completion first.
            if(IsRunning)
                throw new InvalidOperationException("Cannot run worker thread twice");

            if(DoWork == null)
                throw new InvalidOperationException("Cannot run worker with uninitilized DoWork event. Assign an event handler to DoWork event.");

            IsRunning = true;
            IsCanceledInt = false;

            // Reset before the job is queued, so a waiter cannot pass before this job ends.
            finish.Reset();

            // BeginInvoke runs DoWork on a thread-pool thread. The callback runs after DoWork
            // ends.
            DoWork.BeginInvoke(param, delegate(IAsyncResult ar) {
                Exception error = null;
                try {
                    try {
                        // EndInvoke rethrows any exception from DoWork, and that exception goes to
                        // Finished. A null exception means success.
                        DoWork.EndInvoke(ar);
                    }
                    catch(Exception ex) {
                        error = ex;
                    }
                }
                finally {
                    // Cleared before Finished is raised, so waiters wake and a Finished handler
                    // may start a new job.
                    IsRunning = false;
                    IsCanceledInt = false;
                    finish.Set();
                }
                Fire.Using(invoke).Event(Finished, error);
            }, null);
        }

        /// <summary>
        /// This is called from asynchronous code
        /// </summary>
        /// <param name="percentage"></param>
        public void ReportProgress(int percentage) {
            AssertRunning();
            // Only allowed while the job runs; otherwise InvalidOperationException.
            Fire.Async(invoke).Event(ProgressChanged, percentage);
        }

        /// <summary>
        /// Request cancelling of the job
        /// </summary>
        public void Cancel() {
            AssertRunning();
            // Only sets the flag. DoWork has to poll IsCanceled and stop by itself.
            IsCanceledInt = true;
        }

        private void AssertRunning() {
            if(!IsRunning)
                throw new InvalidOperationException("Job is not running");
        }

        /// <summary>
        /// Wait until the job finishes
        /// </summary>
        public void WaitForCompletion() {
            finish.WaitOne();
        }

        /// <summary>
        /// Wait until the job finishes
        /// </summary>
        public bool WaitForCompletion(int milliseconds) {
            // Returns false if the timeout passes before the job ends.
            return finish.WaitOne(milliseconds, false);
        }

        public bool IsCanceled
        {
            get {
                return IsCanceledInt;
            }
        }

        /// <summary>
        /// Locked because the job thread and the caller's thread both read and write it.
        /// </summary>
        private bool IsRunning
        {
            get {
                lock(isRunningMutex) {
                    return isRunning;
                }
            }
            set {
                lock(isRunningMutex) {
                    isRunning = value;
                }
            }
        }

        private bool IsCanceledInt
        {
            get {
                lock (isCanceledMutex) {
                    return isCanceled;
                }
            }
            set {
                lock (isCanceledMutex) {
                    isCanceled = value;
                }
            }
        }
    }
}
