/*
 * Checks a distribution's creation info; the flag says whether local attachments are checked as
 * well.
 */
using NORSALIO.Distribution;

namespace NORSALIO.TransferManager.Distribution.Processing
{
	public interface IAttachmentValidator
	{
		void Validate(CreateDistributionInfo info, bool checkLocalAttachments);
	}
}
