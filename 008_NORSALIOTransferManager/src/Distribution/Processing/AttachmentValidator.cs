using System.IO;
using NORSALIO.Common.Distribution;
using NORSALIO.Distribution;

namespace NORSALIO.TransferManager.Distribution.Processing
{
	/// <summary>
	/// Checks the local attachments of a distribution: before their upload that they are still on
	/// disk, and afterwards that each one was uploaded.
	/// </summary>
	public class AttachmentValidator : IAttachmentValidator
	{
		public void Validate(CreateDistributionInfo info, bool checkLocalAttachments)
		{
			foreach (IAttachment attachment in info.Attachments)
			{
				LocalAttachment local = attachment as LocalAttachment;
				if (local == null) continue;
				if (checkLocalAttachments)
				{
					if (!File.Exists(local.Path) && !Directory.Exists(local.Path))
						throw new FileNotFoundException("The attachment is no longer on the disk.", local.Path);
				}
				else if (local.Status != LocalAttachmentStatus.UPLOADED)
				{
					throw new IOException("The attachment " + local.Path + " has not been uploaded.");
				}
			}
		}
	}
}
