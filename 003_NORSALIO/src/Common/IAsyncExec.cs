using NORSALIO.Common.Utils;

namespace NORSALIO.Common
{
    /// <summary>
    /// Interface for executing some operation 'proc' in background thread, and also having
    /// an ability to promptly respond on exception occured during execution of 'proc'.
    /// Also allows to collect several such asynchronous operations in one thread,
    /// depending of implementation.
    /// </summary>
    public interface IAsyncExec
    {
        /// <summary>
        /// The outcome goes to receiver.OnSuccess or receiver.OnError, never back to the caller.
        /// Execute returns void.
        /// </summary>
        void Execute(NoArgsAction proc, IResultReceiver receiver);        
    }
}
