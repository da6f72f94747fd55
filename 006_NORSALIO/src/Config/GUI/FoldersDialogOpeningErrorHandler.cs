/*
 * Browser error handler that, for a UserNotLoggedInException, makes the folders dialog controller
 * close and report Cancel. Other errors pass through this handler with no action.
 */
using NORSALIO.Browser.ErrorHandler;
using NORSALIO.WS.Exceptions;
using NORSALIO.WS;

namespace NORSALIO.Config.GUI {
	public class FoldersDialogOpeningErrorHandler: BaseErrorHandler	{
        FoldersDialogController dialog;
        bool errorCatched = false;

        public FoldersDialogOpeningErrorHandler(FoldersDialogController controller): base(false) {
			dialog = controller;
		}
        

		/// <summary>
		/// Only this exception type is acted on; the errorCatched flag is not touched here.
		/// </summary>
		public override void HandleError(BrowsingErrorArgs args)
		{
			if(args.Error is UserNotLoggedInException) {
			    dialog.CloseOnError();
            }
		}

        public bool ErrorCatched {
            get { return errorCatched;  }
        }

        public void Reset() {
            errorCatched = false;
        }
	}
}
