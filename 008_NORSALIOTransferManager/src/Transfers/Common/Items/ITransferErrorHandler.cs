/*
 * Lets a handler react to an exception raised for a given modifiable transfer item, answering with
 * a bool.
 */
using System;

namespace NORSALIO.TransferManager.Transfers.Common.Items {
	public interface ITransferErrorHandler {
		bool HandleException(Exception ex, IModifiableTransferItem item);
	}
}
