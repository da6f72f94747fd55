/*
 * Creates a new item through itemUtils, saves it and displays it non-modally, all inside
 * safe.Call. Abort and access-denied exceptions are rethrown to the safe.Call wrapper. Any other
 * failure is shown to the user as an error.
 */
using System;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.Utils;
using NORSALIO.Outlook.Common;
using NORSALIO.Outlook.Main.Form;
using _MailItem = Microsoft.Office.Interop.Outlook._MailItem;

namespace NORSALIO.Outlook.Main.PluginActions
{
  public class NewMessage : BaseAction
  {
    private readonly IItemUtils itemUtils;
    private readonly ISafeCall safe;

    public NewMessage(IItemUtils itemUtils, ISafeCall safe)
        : base()
    {
      this.itemUtils = itemUtils;
      this.safe = safe;
    }

    protected override void ExecuteAction()
    {
      safe.Call(DisplayNewItem);
    }

    private void DisplayNewItem()
    {
      _MailItem newItem = itemUtils.CreateNORSALIOItem();
      using (NORSALIO.Platform.Com.Object(newItem))
      {
        try
        {
          newItem.Save();
          newItem.Display(false);
        }
        catch (System.Exception e)
        {
          if (ExceptionIs.Abort(e) || ExceptionIs.Security_AccessDenied(e))
          {
            // A bare throw keeps the original stack trace for the wrapper.
            throw;
          }
          Show.Error(e);
        }
      }
    }
  }
}
