/*
 * Wraps an IUserMessage and filters explorer-action errors before passing them on. Abort and
 * access-denied exceptions are dropped without a message. A COMException with code -2147217663
 * shows a fixed text about signed mail with a receipt request. An InvalidFormVersionException is
 * shown through the static Show.Error, not the wrapped messenger. Every other exception goes to
 * the wrapped userMessage.
 */
using NORSALIO.Common;
using System.Runtime.InteropServices;
using NORSALIO.Outlook.Main.Form;
using Microsoft.Office.Interop.Outlook;
using NORSALIO.Outlook.Common;


namespace NORSALIO.Outlook.Main.PluginActions
{
  public class ExplorerActionUserMessage : IUserMessage
  {
    private readonly IUserMessage userMessage;

    public ExplorerActionUserMessage(IUserMessage userMessage)
    {
      this.userMessage = userMessage;
    }

    public void ShowError(System.Exception e)
    {
      // UnavailableAction is checked first, so a filtered exception never reaches StopProcessing.
      if (UnavailableAction(e)) return;

      if (! StopProcessing(e, null))
      {
        userMessage.ShowError(e);
      }
    }

    public void ShowError(string description, System.Exception e)
    {
      if (UnavailableAction(e)) return;

      if (! StopProcessing(e, description))
      {
        userMessage.ShowError(description, e);
      }
    }

    private static bool StopProcessing(System.Exception e, string description)
    {
      if (e is InvalidFormVersionException)
      {
          // A null description picks the Show.Error overload that takes no text.
          ShowError(e, description);
          return true;
      }
      else return false;
    }
    
    private static bool UnavailableAction(System.Exception e)
    {
      if (e is COMException)
      {
        COMException exception = (COMException)e;
        if (exception.ErrorCode == -2147217663)
        {
          Show.Error("This digitally signed e-mail has a receipt request.\nPlease open it for viewing first to be able to Reply Thru., Reply to All Thru., and Forward Thru.");
          return true;
        }
      }
      // These cases return true without any message, so the error is silently dropped.
      if (ExceptionIs.Abort(e) || ExceptionIs.Security_AccessDenied(e))
      {
        return true;
      }
      else return false;
    }

    private static void ShowError(System.Exception e, string description)
    {
      if (description != null)
      {
        Show.Error(description, e);
      }
      else
      {
        Show.Error(e);
      }
    }
  }
}
