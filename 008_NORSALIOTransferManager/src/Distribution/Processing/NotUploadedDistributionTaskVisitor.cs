/*
 * Starts uploading a create task's local attachments after validating its info. If Validate
 * throws, StartUpload is not reached. Updates need no upload, so visiting one does nothing.
 */
using NORSALIO.Distribution;

namespace NORSALIO.TransferManager.Distribution.Processing
{
	public class NotUploadedDistributionTaskVisitor : IDistributionVisitor
	{
        private IDistributionUploadManager uploadManager;
        private IAttachmentValidator validator;

        public NotUploadedDistributionTaskVisitor(IDistributionUploadManager uploadManager, IAttachmentValidator validator)
        {
            this.uploadManager = uploadManager;
            this.validator = validator;
        }

		#region IDistributionVisitor Members

		public void Visit(DistributionCreate create)
		{
            validator.Validate(create.Info, true);
			uploadManager.StartUpload(create);
		}

		public void Visit(DistributionUpdate update)
		{
		}

		#endregion
	}
}
