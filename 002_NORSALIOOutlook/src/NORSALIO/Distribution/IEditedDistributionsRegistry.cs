/*
 * Tracks which distributions are open for editing, keyed by DistributionKey, between StartEdit and
 * EndEdit.
 */
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Distribution
{
	public interface IEditedDistributionsRegistry
	{
		bool IsBeingEdited(DistributionKey key);
		_MailItem StartEdit(IDistributionInfo info);
		void EndEdit(_MailItem item);
	}
}
