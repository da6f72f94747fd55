using System;
using NORSALIO.Common.Exceptions;
using NORSALIO.Browser.View.FoldersPane;
using NORSALIO.WS;
using NORSALIO.Browser.Model;

namespace NORSALIO.Browser.ErrorHandler
{
	/// <summary>
	/// Handles any WebException, and mark the entry having an error
	/// </summary>
	public class LoadingErrorHandler : BaseErrorHandler
	{
		/// <summary>
		/// {0} is replaced with an empty string for local errors or a server suffix for remote
		/// ones.
		/// </summary>
		private const string ERROR_MESSAGE = "Error loading folder's data{0}.\n";
		private IFoldersPaneView foldersPane;
		/// <summary>
		/// Reentrancy guard: if showing the message leads to another error on this handler, the
		/// nested error is marked but no second dialog opens.
		/// </summary>
		private bool errorShowed = false;
		
		/// <summary>
		/// Creates a new <see cref="LoadingErrorHandler"/> instance
		/// </summary>
		/// <param name="foldersPane">reference to the folders pane view, for error marking</param>		
		public LoadingErrorHandler(IFoldersPaneView foldersPane, bool silent) : base(silent)
		{ this.foldersPane = foldersPane; }
		
		/// <summary>
		/// <see cref="BaseErrorHandler.HandleError"/>
		/// </summary>
		public override void HandleError(BrowsingErrorArgs args)
		{
			if (ErrorMatch(args))
			{
				// Set before marking and showing, so this flag is already true if either of them
				// throws.
				args.StopProcessing = true;
				MarkEntry(args);
				DisplayErrorMessage(args);
			}
		}
		
		private void MarkEntry(BrowsingErrorArgs args)
		{
			// Entry may be null when the args carry only a key; what the pane then does is up to
			// the view.
			foldersPane.MarkError(args.Entry);
		}
		
		private void DisplayErrorMessage(BrowsingErrorArgs args)
		{
			if (!errorShowed)
			{
				errorShowed = true;
				Error(ErrorMessage(args.Entry, args.Error), args.Error);
				errorShowed = false;
			}
		}
		
		private static string ErrorMessage(IModelEntry entry, Exception error)
		{
			bool native = error is NativeException;
			return string.Format(ERROR_MESSAGE, native ? "" : " from the THRU server") + 
				(entry != null ? "\nFolder: " + entry.Name : "");
		}
		
		private bool ErrorMatch(BrowsingErrorArgs args)
		{
			// Any NativeException matches here, so NativeIOErrorHandler must come earlier in the
			// chain to see native IO errors.
			return args.Error is ServerError ||
				args.Error is System.Net.WebException ||
				args.Error is NativeException;
		}
	}
}
