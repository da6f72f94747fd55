using System;

namespace NORSALIO.Common
{
    /// <summary>
    /// Interface for checking the result of executing some operation.
    /// </summary>
    public interface IResultReceiver
    {
        /// <summary>
        /// Used by IAsyncExec.Execute. OnError receives the exception that ended the operation.
        /// </summary>
        void OnSuccess();
        void OnError(Exception e);
    }
}
