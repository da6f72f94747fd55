/*
 * Tells whether an exception can be handled and creates a handler instance for it.
 */
using System;

namespace NORSALIO.TransferManager.Transfers.Common.ErrorHandling
{
	public interface IErrorHandlerPrototype
	{
		bool CanHandle(Exception error);

		IErrorHandler CreateInstance();
	}
}
