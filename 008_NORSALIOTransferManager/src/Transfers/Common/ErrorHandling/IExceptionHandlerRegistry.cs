/*
 * Looks up the error handler to use for a given exception.
 */
using System;

namespace NORSALIO.TransferManager.Transfers.Common.ErrorHandling
{
	public interface IExceptionHandlerRegistry
	{
		IErrorHandler GetHandler(Exception ex);
	}
}
