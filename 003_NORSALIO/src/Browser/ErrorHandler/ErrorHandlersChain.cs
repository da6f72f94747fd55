using System.Collections.Generic;
using System.Collections.ObjectModel;
using System;
using NORSALIO.Common;

namespace NORSALIO.Browser.ErrorHandler
{
	/// <summary>
	/// Chain of responsibility for handling errors on the browsing model during all the
	/// lifecycle of the application.
	/// Can be modified(add or remove handler) in different inception points,
	/// in contrast to <see cref="IErrorHandler"/>, which can change only during the session
	/// </summary>
	public class ErrorHandlersChain : IErrorHandler 
	{
		/// <summary>
		/// Order matters: handlers run front to back, and the first that sets StopProcessing hides
		/// the error from the rest.
		/// </summary>
		private List<IErrorHandler> handlers = new List<IErrorHandler>();
		/// <summary>
		/// Static counter with no locking; ids are unique only when chains are created on one
		/// thread.
		/// </summary>
		private static int instanceCounter = 0;
		/// <summary>
		/// Equality uses this id, so two chains holding the same handlers are still not equal.
		/// </summary>
		private int id = instanceCounter++;	

		/// <summary>
		/// Returns an unmodifiable list of handlers contained in this chain
		/// </summary>
		public ReadOnlyCollection<IErrorHandler> Handlers
		{ get { return handlers.AsReadOnly(); } }
		
		/// <summary>
		/// Determines whether the specified handler belongs to the chain.
		/// </summary>
		/// <returns>Whether the handler belongs to this chain</returns>
		public bool ContainsHandler(IErrorHandler handler) { return handlers.Contains(handler); }
		
		/// <summary>
		/// Finds a handler of the specified type 
		/// </summary>
		/// <returns>The found handler</returns>
		public HandlerType FindHandler<HandlerType>()
		{ return (HandlerType)(object)handlers.Find(
				delegate(IErrorHandler handler) { return handler.GetType().Equals(typeof(HandlerType)); }); }
		
		/// <summary>
		/// Adds a new error handler at the end of the chain, after all the handlers
		/// </summary>
		/// <param name="errorHandler">handler to add</param>
		public void PushBack(IErrorHandler errorHandler)
		{ CheckHandler(errorHandler); handlers.Add(errorHandler); }
		
		/// <summary>
		/// Adds a new error handler at the beginning of the chain, before all the other handlers
		/// </summary>
		/// <param name="errorHandler">new handler to add</param>
		public void PushFront(IErrorHandler errorHandler)
		{ CheckHandler(errorHandler); handlers.Insert(0, errorHandler); }
		
		/// <summary>
		/// Inserts a handler before a specified handler
		/// </summary>
		/// <param name="position">handler will be added before this handler</param>
		/// <param name="errorHandler">handler to be inserted</param>
		public void InsertBefore(IErrorHandler position, IErrorHandler errorHandler)
		{ CheckHandler(errorHandler); int pos = handlers.FindIndex(Common.CollectionUtils.Equal.To(position));
			// When the position handler is missing, FindIndex gives -1 and Insert throws
			// ArgumentOutOfRangeException.
			handlers.Insert(pos, errorHandler); }
		
		private void CheckHandler(IErrorHandler errorHandler)
		{
			if (handlers.Contains(errorHandler)) {
				throw new ArgumentException("Chain already contains that handler", "errorHandler");
			}
		}
		
		/// <summary>
		/// <see cref="ErrorHandlersChain.HandleError"/>
		/// </summary>
		public void HandleError(BrowsingErrorArgs args)
		{
			foreach (IErrorHandler handler in handlers)
			{
				// Checked before each handler, so a handler that sets the flag still finishes its
				// own work.
				if (args.StopProcessing) { break; }
				handler.HandleError(args);
			}
		}
		
		public override string ToString()
		{
			return "Error handlers chain:" + id;
		}
		
		public override bool Equals(object obj)
		{
			ErrorHandlersChain chain = obj as ErrorHandlersChain;
			if (chain == null) { return false; }
			return id == chain.id;
		}
		
		public override int GetHashCode()
		{
			return id;
		}
		
		/// <summary>
		/// Returns an error handlers chain with the default handlers contained in it
		/// </summary>
		public static ErrorHandlersChain DefaultHandlers(IUserMessage message)
		{
			ErrorHandlersChain chain = new ErrorHandlersChain();
			// The default chain holds only the catch-all handler, which never stops processing;
			// specific handlers should be pushed in front of it.
			chain.PushBack(new GenericErrorHandler(message));
			return chain;
		}				
	}
}
