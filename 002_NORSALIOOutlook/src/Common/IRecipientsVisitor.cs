/*
 * Visitor callbacks for a recipient, and for an address entry together with a recipient.
 */
namespace NORSALIO.Outlook.Common
{
	public interface IRecipientsVisitor
	{
		void VisitAddressEntry(ISafeRecipient recipient, ISafeAddressEntry entry);
		void VisitRecipient(ISafeRecipient recipient);
	}
}
