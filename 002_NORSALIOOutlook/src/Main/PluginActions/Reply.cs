/*
 * Replies to the given message and opens the reply through ActionsHelper. An unsent item replies
 * through its Redemption RDO object and uses the session-based DisplayInDrafts. A sent item uses
 * Outlook's Reply and the overload that moves the item to Drafts.
 */
using NORSALIO.Common;
using NORSALIO.Outlook.Common;
using Microsoft.Office.Interop.Outlook;
using NORSALIO.Outlook.Main.Form;
using _MailItem = Microsoft.Office.Interop.Outlook._MailItem;

namespace NORSALIO.Outlook.Main.PluginActions
{
  public class Reply : BaseMailItemAction
  {
    private readonly IRdoObjectsAccessor rdo;
    private readonly IItemUtils itemUtils;
    private readonly IActionsHelper helper;

    public Reply(IRdoObjectsAccessor rdo, IItemUtils itemUtils, IActionsHelper helper, ISafeCall safe)
      : base(safe)
    {
      this.rdo = rdo;
      this.itemUtils = itemUtils;
      this.helper = helper;
    }

    protected override void Action(_MailItem item)
    {
      if (! item.Sent)//item from Drafts or unsent
      {
        Redemption.IRDOMail rdoItem = rdo.GetRdoItem(item);
        using (NORSALIO.Platform.Com.Object(rdoItem))
        {
          helper.DisplayInDrafts(item.Session, (Redemption.IRDOMail)rdoItem.Reply(), itemUtils);
        }
      }
      else
      {
        // Outlook's Reply already returns a MailItem, so no cast is needed here, unlike in
        // Forward.
        helper.DisplayInDrafts(item.Reply(), itemUtils);
      }
    }
  }
}
