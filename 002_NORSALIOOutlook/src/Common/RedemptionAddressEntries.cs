/*
 * Adapts a Redemption AddressEntries collection to ISafeAddressEntries. Each entry fetched by
 * index is wrapped in a new RedemptionAddressEntry.
 */
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Common
{
    public class RedemptionAddressEntries : ISafeAddressEntries
    {
        private Redemption.AddressEntries entries;

        public RedemptionAddressEntries(Redemption.AddressEntries entries)
        {
            this.entries = entries;
        }

        public int Count
        {
            get { return entries.Count; }
        }

        public ISafeAddressEntry Item(int index)
        {
            // The index is passed through unchanged, so callers use 1-based numbering. Each call
            // returns a new wrapper that the caller disposes.
            return new RedemptionAddressEntry(entries.Item(index));
        }
    }
}
