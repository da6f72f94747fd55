/*
 * Handles NotEnoughSpaceException. It asks the injected message helper to show the error, then
 * aborts the top-level item of the transfer tree. CreateInstance builds a new handler that shares
 * the same message helper.
 */
using System;

using NORSALIO.Common;

using NORSALIO.TransferManager.Transfers.Common;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.Common.Exceptions;

using NORSALIO.TransferManager.Transfers.Common.ErrorHandling;

namespace NORSALIO.TransferManager.Transfers.Download
{
    public class NotEnoughSpaceErrorHandler : IErrorHandler, IErrorHandlerPrototype
    {
        private IDownloadErrorMessageUtils messageUtils;

        public NotEnoughSpaceErrorHandler(IDownloadErrorMessageUtils messageUtils)
		{
			this.messageUtils = messageUtils;
		}

        #region IErrorHandler Members

        public bool HandleError(Exception ex, IModifiableTransferItem item)
        {
            // The cast relies on CanHandle having accepted only NotEnoughSpaceException.
            NotEnoughSpaceException ne = (NotEnoughSpaceException)ex;

            messageUtils.ShowNotEnoughSpaceErrorMessage(ne, item);

            ITransferItem root = item;
            // This empty-bodied loop climbs Parent links until it reaches the item with no parent,
            // which is the one aborted.
            for (; root.Parent != null; root = root.Parent);
            root.AbortOnError("Not enough space");

            return true;
        }

        #endregion

        #region IErrorHandler Members


        public bool CanHandle(Exception error)
        {
            return error is NotEnoughSpaceException;
        }
        #endregion

        public IErrorHandler CreateInstance()
        {
            return new NotEnoughSpaceErrorHandler(messageUtils);
        }
    }
}
