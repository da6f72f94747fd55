/*
 * Opens a new reply or forward in an inspector after passing it through the item utilities. The
 * Redemption overload saves the RDO mail and fetches it from the Outlook session by EntryID. It
 * converts and prepares that item, displays it, and then deletes the RDO item. The Outlook
 * overload converts the item, moves it to Drafts, prepares it and displays it. Null items are
 * ignored.
 */
using Microsoft.Office.Interop.Outlook;
using Redemption;
using _MailItem = Microsoft.Office.Interop.Outlook._MailItem;

namespace NORSALIO.Outlook.Main.PluginActions
{
  public class ActionsHelper : IActionsHelper
  {
    public void DisplayInDrafts(NameSpace session, IRDOMail item, Form.IItemUtils utils)
    {
      if (item == null) return;
      using (NORSALIO.Platform.Com.Object(item))
      {
        // Saving first gives the new item a stored EntryID, which GetItemFromID needs below.
        item.Save();

        using (NORSALIO.Platform.Com.Object(session))
        {
          _MailItem mailItem = (_MailItem) session.GetItemFromID(item.EntryID);
          using (NORSALIO.Platform.Com.Object(mailItem))
          {
            _MailItem replyItem = utils.ChangeTypeToNORSALIO(mailItem);
            utils.PrepareReplyItem(replyItem);
            Display(replyItem);
          }
        }

        // The RDO item is deleted only after the item fetched from the session has been displayed.
        item.Delete();
      }
    }

    public void DisplayInDrafts(_MailItem item, Form.IItemUtils utils)
    {
      if (item == null) return;

      using (NORSALIO.Platform.Com.Object(item))
      {
        _MailItem safeItem = utils.ChangeTypeToNORSALIO(item);
        using (NORSALIO.Platform.Com.Object(safeItem))
        {
          // PrepareReplyItem and Display work on the item returned by MoveToDrafts, not on
          // safeItem.
          _MailItem movedItem = utils.MoveToDrafts(safeItem);
          utils.PrepareReplyItem(movedItem);
          Display(movedItem);
        }
      }
    }

    private static void Display(_MailItem item)
    {
      using (NORSALIO.Platform.Com.Object(item))
      {
        item.Display(false);
      }
    }
  }
}
