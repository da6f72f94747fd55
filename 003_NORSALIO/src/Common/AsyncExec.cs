/*
 * Runs work off the caller's thread and reports back through the invoker. A background thread runs
 * the procedure, then posts either OnSuccess or OnError, with the caught exception, to the
 * invoker's thread.
 */
using System;
using System.ComponentModel;
using NORSALIO.Common.Utils;

namespace NORSALIO.Common
{
    /// <summary>
    /// Runs each operation in its own background thread and hands its outcome to the receiver on
    /// the invoker's thread.
    /// </summary>
    public class AsyncExec : IAsyncExec
    {
        private ISynchronizeInvoke invoker;
        private IUserMessage userMessage;

        public AsyncExec(ISynchronizeInvoke invoker, IUserMessage userMessage)
        {
            this.invoker = invoker;
            this.userMessage = userMessage;
        }

        public void Execute(NoArgsAction proc, IResultReceiver receiver)
        {
            StartIn.Background(delegate
            {
                // The exception is kept rather than rethrown, so the receiver sees it instead of
                // the background thread. Because the report is posted asynchronously, that thread
                // never waits for the receiver.
                Exception error = null;
                try
                {
                    proc();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                if (error == null)
                    Call.Using(invoker).Async(receiver.OnSuccess);
                else
                    Call.Using(invoker).Async(receiver.OnError, error);
            }, userMessage);
        }
    }
}
