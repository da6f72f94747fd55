/*
 * Error handling for transfer items: a handler is both a prototype and an instance that handles an
 * exception for a modifiable item and returns a bool, plus a delegate type taking a handler,
 * exception and item.
 */
using System;
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Common.ErrorHandling
{
	public delegate void HandlingOverDelegate(IErrorHandler handler, Exception ex, ITransferItem item);
	
	public interface IErrorHandler : IErrorHandlerPrototype
	{
		bool HandleError(Exception ex, IModifiableTransferItem item);
	}
}
