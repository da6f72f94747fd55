/*
 * Collects the SMTP addresses of a mail item's recipients, grouped by each recipient's integer
 * type. VisitRecipient only resolves the recipient. VisitAddressEntry turns an address entry into
 * an SMTP address through itemUtils and files it under the recipient's type. Recipients returns
 * the same dictionary that the visits fill.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Outlook.Common;
using Microsoft.Office.Interop.Outlook;
using _MailItem = Microsoft.Office.Interop.Outlook._MailItem;

namespace NORSALIO.Outlook.Main.Form
{
  public class RecipientsCollector : IRecipientsCollector
  {
    private readonly _MailItem item;
    private IItemUtils itemUtils;

    public Dictionary<int, IList<string>> Recipients
    {
        get { return recipients; }
    }

    private readonly Dictionary<int, IList<string>> recipients = new Dictionary<int, IList<string>>();

    public RecipientsCollector(_MailItem item, IItemUtils itemUtils)
    {
      this.item = item;
      this.itemUtils = itemUtils;
    }

    /// <summary>
    /// A type's list is created on its first address. Null addresses are dropped. Duplicates are
    /// kept, so the same entry visited twice is listed twice.
    /// </summary>
    private void AddAddress(int type, string address)
    {
      if (address == null) return;
      if (!recipients.ContainsKey(type))
      {
        recipients[type] = new List<string>();
      }
      recipients[type].Add(address);
    }

    public void VisitAddressEntry(ISafeRecipient recipient, ISafeAddressEntry entry)
    {
      AddAddress(recipient.Type, itemUtils.GetSmtpAddress(item, entry));
    }

    public void VisitRecipient(ISafeRecipient recipient)
    {
      recipient.Resolve(false);
    }
  }
}
