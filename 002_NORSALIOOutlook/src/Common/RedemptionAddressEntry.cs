/*
 * Adapts one Redemption AddressEntry to ISafeAddressEntry, exposing its address, ID, display type
 * and members. Dispose cleans up the wrapped entry.
 */
using System;
using Microsoft.Office.Interop.Outlook;
using Redemption;

namespace NORSALIO.Outlook.Common
{
    public class RedemptionAddressEntry : ISafeAddressEntry, IDisposable
    {
        private Redemption.AddressEntry entry;

        public RedemptionAddressEntry(Redemption.AddressEntry entry)
        {
            this.entry = entry;
        }

        public string Address
        {
            get { return entry.Address; }
        }

        public ISafeAddressEntries Members
        {
            get
            {
                var ae = entry.Members as Redemption.AddressEntries;
                // Members that are not an AddressEntries collection, null included, give null.
                // IsDistList relies on that null to tell single entries from lists.
                return ae == null ? null : new RedemptionAddressEntries(ae);
            }
        }

        public OlDisplayType DisplayType
        {
            get { return (OlDisplayType) entry.DisplayType; }
        }

        public string EntryID
        {
            get { return entry.ID; }
        }

        public bool IsExchangeEntry
        {
            // Only an address type of exactly "EX" marks an Exchange entry; the comparison is
            // case-sensitive.
            get { return entry.Type == "EX"; }
        }

        public void Dispose()
        {
            entry.Cleanup();
        }
    }
}
