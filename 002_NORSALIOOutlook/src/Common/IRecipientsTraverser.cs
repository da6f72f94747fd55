/*
 * Walks a mail item's recipients and reports them to the supplied IRecipientsVisitor.
 */
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Common
{
	public interface IRecipientsTraverser
	{
		void TraverseRecipients(_MailItem item, IRecipientsVisitor processor);
	}
}
