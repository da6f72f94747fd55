/*
 * Error handler for the folders dialog's browser. A UserNotLoggedInException closes the dialog
 * through the controller's CloseOnError; other errors get no action here. Reset clears the
 * ErrorCatched flag.
 */
using NORSALIO.Browser.ErrorHandler;
using NORSALIO.WS.Exceptions;

namespace NORSALIO.Browser
{
  public class FoldersDialogOpeningErrorHandler : BaseErrorHandler
  {
    private FoldersDialogController dialog;
    private bool errorCatched = false;

    public FoldersDialogOpeningErrorHandler(FoldersDialogController controller)
      : base(false)
    {
      dialog = controller;
    }

    public override void HandleError(BrowsingErrorArgs args)
    {
      if (args.Error is UserNotLoggedInException) 
      {
        dialog.CloseOnError ();
      }
    }

    public bool ErrorCatched
    {
      get { return errorCatched; }
    }

    public void Reset()
    {
      errorCatched = false;
    }
  }
}
