/*
 * Adapts a Redemption SafeRecipients collection to ISafeRecipients. Each Add or Item call returns
 * a new RedemptionRecipient around the Redemption result.
 */
using Microsoft.Office.Interop.Outlook;
using Redemption;

namespace NORSALIO.Outlook.Common
{
    public class RedemptionRecipients : ISafeRecipients
    {
        private SafeRecipients recipients;

        public RedemptionRecipients(SafeRecipients recipients)
        {
            this.recipients = recipients;
        }

        public ISafeRecipient Add(string name)
        {
            return new RedemptionRecipient(recipients.Add(name));
        }

        public int Count
        {
            get { return recipients.Count; }
        }

        public ISafeRecipient Item(int index)
        {
            // The index passes through unchanged, so it is 1-based, as RecipientsTraverser uses
            // it.
            return new RedemptionRecipient(recipients.Item(index));
        }

        public bool ResolveAll()
        {
            return recipients.ResolveAll();
        }
    }
}
