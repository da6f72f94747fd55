/*
 * Reply-all for the given message, opened through ActionsHelper. An unsent item gets a plain RDO
 * reply, and the original's recipients are then copied onto that reply. A sent item uses Outlook's
 * ReplyAll and the overload that moves the item to Drafts.
 */
using NORSALIO.Common;
using NORSALIO.Outlook.Common;
using Microsoft.Office.Interop.Outlook;
using NORSALIO.Outlook.Main.Form;
using _MailItem = Microsoft.Office.Interop.Outlook._MailItem;

namespace NORSALIO.Outlook.Main.PluginActions
{
  public class ReplyAll : BaseMailItemAction
  {
    private readonly IRdoObjectsAccessor rdo;
    private readonly IItemUtils itemUtils;
    private readonly IActionsHelper helper;

    public ReplyAll(IRdoObjectsAccessor rdo, IItemUtils itemUtils, IActionsHelper helper, ISafeCall safe)
      : base(safe)
    {
      this.rdo = rdo;
      this.itemUtils = itemUtils;
      this.helper = helper;
    }

    protected override void Action(_MailItem item)
    {
      if (! item.Sent) //item from Drafts or unsent
      {
        Redemption.IRDOMail rdoItem = rdo.GetRdoItem(item);
        using (NORSALIO.Platform.Com.Object(rdoItem))
        {
            Redemption.IRDOMail clone = rdoItem.Reply();
            // Redemption recipient collections start at 1, so i runs from 1 up to and including
            // Count.
            for (int i = 1; i <= rdoItem.Recipients.Count; i++)
            {
                clone.Recipients.Add(rdoItem.Recipients.Item(i));
            }
            // The copied recipients are resolved before display, so the reply opens with resolved
            // addresses.
            clone.Recipients.ResolveAll(false, null);
            helper.DisplayInDrafts(item.Session, clone, itemUtils);
        }
      }
      else
      {
        helper.DisplayInDrafts(item.ReplyAll(), itemUtils);
      }
    }
  }
}
