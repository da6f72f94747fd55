/*
 * Recipient view with read-only name, address, entry id, Resolved and display type, a settable int
 * Type, its address entry, and Resolve, which takes a showDialog flag and returns a bool.
 */
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Common
{
    public interface ISafeRecipient
    {
        string Name { get; }
        string Address { get; }
        bool Resolved { get; }
        int Type { get; set; }
        string EntryID { get; }

        bool Resolve(bool showDialog);
        ISafeAddressEntry AddressEntry { get; }
        OlDisplayType DisplayType { get; }
    }
}
