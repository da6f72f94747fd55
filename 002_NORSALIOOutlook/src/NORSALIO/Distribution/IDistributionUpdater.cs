/*
 * Updates, cancels the update of, or checks permission to update a mail item's distribution.
 */
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Distribution
{
	public interface IDistributionUpdater
	{
		void UpdateDistribution(_MailItem item);
		void CancelUpdate(_MailItem item);
		bool UpdateAllowed(_MailItem item);
	}
}
