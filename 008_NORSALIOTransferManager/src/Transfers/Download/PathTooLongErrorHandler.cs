/*
 * Handles PathTooLongException by aborting only the affected item, using the exception's message
 * as the reason. Unlike the space and folder creation handlers, it leaves the parent transfer
 * running.
 */
using System;

using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Common.ErrorHandling;

namespace NORSALIO.TransferManager.Transfers.Download
{
    public class PathTooLongErrorHandler : IErrorHandler, IErrorHandlerPrototype
    {
        #region IErrorHandler Members

        public bool HandleError(Exception ex, IModifiableTransferItem item)
        {
            // Only this item is aborted, not its root.
            item.AbortOnError(ex.Message);

            return true;
        }
        #endregion

        #region IErrorHandler Members

        public bool CanHandle(Exception error)
        {
            return error is System.IO.PathTooLongException;

        }
        #endregion

        #region IErrorHandlerPrototype Members

        public IErrorHandler CreateInstance()
        {
            return new PathTooLongErrorHandler();
        }
		#endregion
    }
}
