using NORSALIO.Browser.Model;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions;

namespace NORSALIO.Browser.ErrorHandler
{
	/// <summary>
	/// Navigated folder is no longer available on the server.
	/// It may have been deleted or moved in a concurrent session.
	/// Recapitulation: the navigated folder doesn't exist.
	/// </summary>
	class UnavailableFolderErrorHandler : BaseErrorHandler 
	{
		private const string THRU_ERROR_MESSAGE = "This folder is no longer available on the server.\n" +
			"It may have been deleted or moved in a concurrent session.\n\n" +
			"The folders structure will be re-loaded.";
		private readonly IBrowser browser;
		private readonly IModel model;
		
		public UnavailableFolderErrorHandler(IBrowser browser, IModel model, bool silent) : base(silent)
		{ this.browser = browser; this.model = model; }
		
		public override void HandleError(BrowsingErrorArgs args)
		{
			// Both exception types mean the folder is gone on the server.
			if (args.Error is FolderNotAvailableException ||
				args.Error is FileFolderDeletedException)
			{
				args.StopProcessing = true;
				Error(THRU_ERROR_MESSAGE);
				// Drops the folder from history so back and forward navigation cannot return to
				// it.
				if (args.EntryKey != null)
				{ model.History.Remove(args.EntryKey); }
				// With only a key and no entry, nothing is refreshed.
				if (args.Entry != null)
				{ browser.SilentRefresh(model.GetParent(args.Entry)); }
			}
		}
	}
}
