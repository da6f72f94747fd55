using System;
using NORSALIO.Common;

namespace NORSALIO.Browser.ErrorHandler
{
	/// <summary>
	/// Base class for all the error handlers
	/// </summary>
	public abstract class BaseErrorHandler : IErrorHandler 
	{
		/// <summary>
		/// When true, Error, Warn and PleaseTryAgain show nothing, but subclasses still do their
		/// other recovery steps.
		/// </summary>
		private bool silent;
		
		/// <summary>
		/// Pass the correct constructor parameter if you don't want user notifications
		/// </summary>
		protected BaseErrorHandler(bool silent)
		{
			this.silent = silent;
		}
		
		/// <summary>
		/// Silent alerts?
		/// </summary>
		public bool Silent
		{
			get { return silent;}
			set { silent = value;}
		}
		
		/// <summary>
		/// <see cref="BaseErrorHandler.HandleError"/>
		/// </summary>
		public abstract void HandleError(BrowsingErrorArgs args);
		
		public override string ToString()
		{
			return GetType().Name;
		}
		
		/// <summary>
		/// Convenience method to show an error message
		/// </summary>
		/// <param name="message"></param>
		protected void Error(string message)
		{
			if (!silent) { Show.Error(message); }
		}
		
		/// <summary>
		/// Convenience method to show a warning message
		/// </summary>
		/// <param name="message"></param>
		protected void Warn(string message)
		{
			if (!silent) { Show.Warn(message); }
		}
		
		/// <summary>
		/// Convenience method to show an error message and the exception message
		/// </summary>
		/// <param name="message"></param>
		/// <param name="e"></param>
		protected void Error(string message, Exception e)
		{
			if (!silent) { Show.Error(message, e); }
		}
		
		/// <summary>
		/// Convenience method to show a warning message and the exception message
		/// </summary>
		/// <param name="message"></param>
		/// <param name="error"></param>
		protected void PleaseTryAgain(string message, Exception error)
		{
			if (!silent) { Show.TryAgain(message, error); }
		}
		
		/// <summary>
		/// Any instance of this handler's runtime type or a subtype counts as equal, so a chain
		/// treats two handlers of the same type as duplicates.
		/// </summary>
		public override bool Equals(object obj)
		{
			// Not symmetric: a base-type handler equals a subtype instance, but the subtype does
			// not equal the base-type one.
			return this.GetType().IsInstanceOfType(obj);
		}
		
		public override int GetHashCode()
		{
			// Matches Equals: every instance of one type shares a single hash.
			return this.GetType().GetHashCode();
		}
	}
}
