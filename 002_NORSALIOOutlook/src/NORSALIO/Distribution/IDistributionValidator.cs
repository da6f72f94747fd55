/*
 * Validates a distribution's server, features, item and attachments together. Recipients are
 * validated separately, optionally requiring a non-empty To field.
 */
using System.Collections.Generic;
using Microsoft.Office.Interop.Outlook;
using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.WS;

namespace NORSALIO.Distribution
{
	public interface IDistributionValidator
	{
		void ValidateDistribution(IServerKey server, IFeatured featured, _MailItem item, IList<IAttachment> attachments);
		void ValidateRecipients(_MailItem item, bool checkToFieldEmpty);
	}
}
