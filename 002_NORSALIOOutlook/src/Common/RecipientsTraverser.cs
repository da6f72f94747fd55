/*
 * Walks every recipient of a mail item and reports each one to a visitor. Distribution lists are
 * expanded recursively, so the visitor sees each leaf address entry together with the top-level
 * recipient it came through. Recipients are read through the injected property accessor.
 * IsDistList decides which entries are expanded rather than visited.
 */
using log4net;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Common
{
    public class RecipientsTraverser : IRecipientsTraverser
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(RecipientsTraverser));

        private ISafeMailItemPropertyAccessor itemPropertyAccessor;

        public RecipientsTraverser(ISafeMailItemPropertyAccessor itemPropertyAccessor)
        {
            this.itemPropertyAccessor = itemPropertyAccessor;
        }

        private void TraverseAddressEntries(ISafeRecipient recipient, ISafeAddressEntries ae, IRecipientsVisitor processor)
        {
            if (ae == null)
                return;

            int aeCount = ae.Count;

            //Microsoft Outlook collections are 1 based.
            for (int j = 1; j <= aeCount; j++)
            {
                // Each entry is disposed once it has been visited or expanded.
                ISafeAddressEntry aeEntry = ae.Item(j);
                using (aeEntry)
                    if (IsDistList(aeEntry))
                        TraverseAddressEntries(recipient, aeEntry.Members, processor);
                    else
                        processor.VisitAddressEntry(recipient, aeEntry);
            }
        }

        public void TraverseRecipients(_MailItem item, IRecipientsVisitor processor)
        {
            System.Diagnostics.Debug.Assert(!ReferenceEquals(item, null) && !ReferenceEquals(processor, null));
            System.Diagnostics.Debug.Assert(!ReferenceEquals(item.EntryID, null), "The mail item must have a valid EntryID");

            ISafeRecipients itemRecipients = itemPropertyAccessor.GetRecipients(item);
            int itemRecipientsCount = itemRecipients.Count;
            if (log.IsDebugEnabled)
                log.Debug("RecipientsCount=" + itemRecipientsCount + " item.Saved=" + item.Saved);

            //Microsoft Outlook collections are 1 based.
            for (int i = 1; i <= itemRecipientsCount; i++)
            {
                ISafeRecipient recipient = itemRecipients.Item(i);
                // The visitor sees every recipient, resolved or not, before any of its address
                // entries.
                processor.VisitRecipient(recipient);
                // Unresolved recipients are not expanded and get only VisitRecipient.
                if (recipient.Resolved)
                {
                    ISafeAddressEntry ae = recipient.AddressEntry;
                    using (ae)
                        if (IsDistList(ae))
                            TraverseAddressEntries(recipient, ae.Members, processor);
                        else
                            processor.VisitAddressEntry(recipient, ae);
                }
            }
        }

        public static bool IsDistList(ISafeAddressEntry ae)
        {
            if (ae.DisplayType == OlDisplayType.olDistList || ae.DisplayType == OlDisplayType.olPrivateDistList)
                return true; // The default Outlook distribution list

            // For example, an entry whose DisplayType is not a list type, with a null Address and
            // non-null Members, counts as a list. An entry with an address, or with no members,
            // counts as a single entry.
            return ReferenceEquals(ae.Address, null) && !ReferenceEquals(ae.Members, null); // Exchange Distribution List. Does not set any address.
        }
    }
}
