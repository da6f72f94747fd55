/*
 * Counted, indexed collection of address entries, the type of ISafeAddressEntry.Members.
 */
namespace NORSALIO.Outlook.Common
{
	public interface ISafeAddressEntries
	{
		int Count { get; }

		ISafeAddressEntry Item(int index);
	}
}
