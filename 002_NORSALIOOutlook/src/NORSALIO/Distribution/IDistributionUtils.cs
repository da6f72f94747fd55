/*
 * Helpers that compare a distribution with its mail item. They report local modifications, added
 * or removed recipients from keyed address lists, and attachments missing from the saved list.
 * They also delete a distribution, expire a list of distributions at once and return a timestamp,
 * and build a server-specific attachment path.
 */
using System.Collections.Generic;
using Microsoft.Office.Interop.Outlook;
using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.WS;

namespace NORSALIO.Distribution
{
	public interface IDistributionUtils
	{
		LocalModificationsInfo GetLocalModifications(IDistributionInfo info, _MailItem item);
		RecipientAddresses GetAddedRecipients(Dictionary<int, IList<string>> addresses, IDistributionInfo info);
		THRURecipients GetRemovedRecipients(Dictionary<int, IList<string>> addresses, IDistributionInfo info);
		List<IAttachment> GetRemovedAttachments(IDistributionInfo info, IList<IAttachment> savedAttachments);
		void DeleteDistribution(IDistributionInfo info);
		UniversalDateTime ExpireDistributionsNow(List<IDistributionInfo> distributions);
		string GetAttachmentPath(IServerKey server, IAttachment attachment);
	}
}
