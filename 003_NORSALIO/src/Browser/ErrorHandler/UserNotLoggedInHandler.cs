using NORSALIO.Browser.View.FoldersPane;
using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.Browser.Controller;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions;

namespace NORSALIO.Browser.ErrorHandler
{
	/// <summary>
	/// Handles a specified WebException, which is thrown when the user is not logged in to the ticket authentication server associated with the current THRU session. 
	/// </summary>
	/// <warning>
	/// If this handler cannot display a login window for the user there is nothing he can do
	/// to browse the server folders and we exit application, by calling the
	/// <see cref="BaseBrowserController.Close"/> method.
	/// See the class <see cref="BrowserControllerHelper"/>, that has this method implementation
	/// </warning>
	public class UserNotLoggedInHandler : BaseErrorHandler
	{
		/// <summary>
		/// Stays null when the parameterless constructor is used.
		/// </summary>
		private IFoldersPaneView foldersPane;
		
		public UserNotLoggedInHandler(IFoldersPaneView foldersPane) : base(true)
		{ this.foldersPane = foldersPane; }
		
		/// <summary>
		/// An instance built this way marks no entry on a
		/// UserNotLoggedInException, because it has no pane.
		/// </summary>
		public UserNotLoggedInHandler() : base(true) {}
		
		public override void HandleError(BrowsingErrorArgs args)
		{
			if (args.Error is UserNotLoggedInException)
			{
				// Always silent: the entry is marked when a pane is set and nothing is shown.
				args.StopProcessing = true;
				// this interrupts the operation when the user has not logged in
				// to the ticket authentication server
				if (foldersPane != null)
					foldersPane.MarkError(args.Entry);
			}
		}
	}
}
