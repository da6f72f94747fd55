/*
 * A dialog shown with an AttachmentInfo that also takes a separate size update as a long.
 */
namespace NORSALIO.Common.Distribution
{
	public interface IAttachmentDetailsDialog
	{
		void Show(AttachmentInfo info);
		void UpdateAttachmentSize(long size);
	}
}
