/*
 * Recipient collection with Add by name, counted indexed access and ResolveAll.
 */
namespace NORSALIO.Outlook.Common
{
    public interface ISafeRecipients
    {
        ISafeRecipient Add(string name);
        int Count { get; }
        ISafeRecipient Item(int index);
        bool ResolveAll();
    }
}
