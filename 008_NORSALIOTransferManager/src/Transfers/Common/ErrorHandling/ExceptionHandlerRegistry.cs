using System;

namespace NORSALIO.TransferManager.Transfers.Common.ErrorHandling
{
	/// <summary>
	/// One handler prototype of a chain: it makes the handler for an error it can handle and
	/// passes any other error on to the next registry of the chain.
	/// </summary>
	public class ExceptionHandlerRegistry : IExceptionHandlerRegistry
	{
		private readonly IErrorHandlerPrototype prototype;
		private readonly IExceptionHandlerRegistry next;

		public ExceptionHandlerRegistry(IErrorHandlerPrototype prototype)
		{
			this.prototype = prototype;
		}

		public ExceptionHandlerRegistry(IErrorHandlerPrototype prototype, IExceptionHandlerRegistry next)
		{
			this.prototype = prototype;
			this.next = next;
		}

		public IErrorHandler GetHandler(Exception ex)
		{
			if (prototype.CanHandle(ex)) return prototype.CreateInstance();
			return next == null ? null : next.GetHandler(ex);
		}
	}
}
