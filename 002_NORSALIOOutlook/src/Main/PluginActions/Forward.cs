/*
 * Forwards the given message and opens the forward through ActionsHelper. An unsent item is
 * forwarded through its Redemption RDO object, and the session-based DisplayInDrafts takes the
 * result. A sent item uses Outlook's own Forward, and the overload that moves the item to Drafts
 * takes the result.
 */
using NORSALIO.Common;
using NORSALIO.Outlook.Common;
using Microsoft.Office.Interop.Outlook;
using Redemption;
using NORSALIO.Outlook.Main.Form;
using _MailItem = Microsoft.Office.Interop.Outlook._MailItem;

namespace NORSALIO.Outlook.Main.PluginActions
{
  public class Forward : BaseMailItemAction
  {
    private readonly IRdoObjectsAccessor rdo;
    private readonly IItemUtils itemUtils;
    private readonly IActionsHelper helper;

    public Forward(IRdoObjectsAccessor rdo, Form.IItemUtils itemUtils, IActionsHelper helper, ISafeCall safe)
      : base(safe)
    {
      this.rdo = rdo;
      this.itemUtils = itemUtils;
      this.helper = helper;
    }

    protected override void Action(_MailItem item)
    {
      if (! item.Sent) //item is from Drafts or unsent
      {
        IRDOMail rdoItem = rdo.GetRdoItem(item);
        using (NORSALIO.Platform.Com.Object(rdoItem))
        {
          // The forward created by RDO goes to the helper together with the item's session, so the
          // helper can fetch it back as an Outlook item.
          helper.DisplayInDrafts(item.Session, (IRDOMail) rdoItem.Forward(), itemUtils);
        }
      }
      else
      {
        helper.DisplayInDrafts((_MailItem)item.Forward(), itemUtils);
      }
    }
  }
}
