using System;
using NORSALIO.TransferManager.Transfers.Common.ErrorHandling;

namespace NORSALIO.TransferManager.Transfers.Common.Items
{
	/// <summary>
	/// Gives an error to the handler the registry has for it; an error no handler takes is shown
	/// and aborts the item.
	/// </summary>
	public class TransferErrorHandler : ITransferErrorHandler
	{
		private readonly IExceptionHandlerRegistry registry;
		private readonly ITransferErrorMessageUtils messageUtils;

		public TransferErrorHandler(IExceptionHandlerRegistry registry, ITransferErrorMessageUtils messageUtils)
		{
			this.registry = registry;
			this.messageUtils = messageUtils;
		}

		public bool HandleException(Exception ex, IModifiableTransferItem item)
		{
			IErrorHandler handler = registry.GetHandler(ex);
			if (handler != null && handler.HandleError(ex, item)) return true;
			messageUtils.ShowErrorMessage(ex.Message, item);
			item.AbortOnError(ex.Message);
			return false;
		}
	}
}
