/*
 * Ends a search on error: it stops the running search through the callback from SearchController,
 * marks the failing entry in the folders pane, then shows a retry message with the error.
 */
using NORSALIO.Common.GUI;
using NORSALIO.Common.Utils;

using NORSALIO.Browser.Operations;
using NORSALIO.Browser.ErrorHandler;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.Search;
using NORSALIO.Browser.Model.Utils;
using NORSALIO.Browser.View.FoldersPane;

using NORSALIO.TransferManager.Explorer.GUIControllers.Search;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Search
{
	internal class SearchErrorHandler : BaseErrorHandler
	{
		private IFoldersPaneView view;
		private NoArgsAction StopSearch;

		public SearchErrorHandler(IFoldersPaneView view, NoArgsAction stopSearch) : base(false)
		{
			this.view = view;
			this.StopSearch = stopSearch;
		}
		
		public override void HandleError(BrowsingErrorArgs args)
		{
			// The search is stopped before the entry is marked and the message shown.
			StopSearch();
			view.MarkError(args.Entry);
			string msg = "Error searching THRU server. Search has been stopped.";
			PleaseTryAgain(msg, args.Error);
		}
	}
}
