/*
 * Adapts a Redemption SafeRecipient to ISafeRecipient by forwarding name, address, resolution
 * state, type and entry ID to the wrapped object. The raw object stays reachable through Recipient
 * for callers that need the Redemption type itself.
 */
using Microsoft.Office.Interop.Outlook;
using Redemption;

namespace NORSALIO.Outlook.Common
{
    public class RedemptionRecipient : ISafeRecipient
    {
        private SafeRecipient recipient;

        public RedemptionRecipient(SafeRecipient recipient)
        {
            this.recipient = recipient;
        }

        public SafeRecipient Recipient
        {
            get { return recipient; }
        }

        public string Name
        {
            get { return recipient.Name; }
        }

        public string Address
        {
            get { return recipient.Address; }
        }

        public bool Resolved
        {
            get { return recipient.Resolved; }
        }

        public int Type
        {
            get { return recipient.Type; }
            // The setter writes through to the wrapped SafeRecipient.
            set { recipient.Type = value; }
        }

        public string EntryID
        {
            get { return recipient.EntryID; }
        }

        public bool Resolve(bool showDialog)
        {
            // showDialog is passed through, and Redemption's result of the resolve attempt is
            // returned as is.
            return recipient.Resolve(showDialog);
        }

        public ISafeAddressEntry AddressEntry
        {
            // Each read creates a new wrapper, so every caller owns the one it receives and
            // disposes it, as RecipientsTraverser does with a using block.
            get { return new RedemptionAddressEntry(recipient.AddressEntry); }
        }

        public OlDisplayType DisplayType
        {
            get { return (OlDisplayType) recipient.DisplayType; }
        }
    }
}
