/*
 * Reacts only to a NativeException that wraps an IOException. It shows the error with the entry's
 * name unless Silent is set, cleans the model data of the entry's parent and calls SilentRefresh
 * on that parent. It never sets StopProcessing, so later handlers in the chain still see the
 * error. It needs args.Entry to be set.
 */
using System.IO;
using NORSALIO.Common.Exceptions;
using NORSALIO.Browser.Model;

namespace NORSALIO.Browser.ErrorHandler
{
	/// <summary>
	/// The folder being browsed is no longer available in the filesystem (ie. network drive)
	/// </summary>
	class NativeIOErrorHandler : BaseErrorHandler
	{
		private const string FS_ERROR_MESSAGE = "Error loading folder's data.\n\nFolder: ";
		
		private IBrowser browser;
		private IModelUpdate model;
		
		public NativeIOErrorHandler(bool silent, IBrowser browser, IModelUpdate model) : base(silent)
		{
			this.browser = browser;
			this.model = model;
		}
		
		public override void HandleError(BrowsingErrorArgs args)
		{
			if (IsNativeIOException(args))
			{
				Error(FS_ERROR_MESSAGE + args.Entry.Name, args.Error);
				IFolder parent = model.GetParent(args.Entry);
				model.Clean(parent);
				browser.SilentRefresh(parent);
			}
		}

		/// <summary>
		/// A bare IOException does not match; only one found as the InnerException of a
		/// NativeException does.
		/// </summary>
		private static bool IsNativeIOException(BrowsingErrorArgs args)
		{
			NativeException exception = args.Error as NativeException;
			return exception != null && exception.InnerException is IOException;
		}
	}
}
