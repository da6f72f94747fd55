/*
 * Wraps one distribution attachment so the facade can list, remove and inspect it. The display
 * name is the source's ToString, Remove hands the source to a callback supplied by the creator,
 * and ShowDetails passes it to the details view. All three collaborators must be non-null and are
 * fixed at construction.
 */
using System;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.Utils;

namespace NORSALIO.ComFacade
{
    public class Attachment : IAttachment
    {
        readonly NORSALIO.Common.Distribution.IAttachment srcAttachment;
        readonly Action<NORSALIO.Common.Distribution.IAttachment> removeAction;
        readonly IAttachmentDetails attachmentDetails;

        public Attachment(NORSALIO.Common.Distribution.IAttachment srcAttachment, Action<NORSALIO.Common.Distribution.IAttachment> removeAction, IAttachmentDetails attachmentDetails)
        {
            NORSALIOAssert.NotNull(srcAttachment, "srcAttachment");
            NORSALIOAssert.NotNull(removeAction, "removeAction");
            NORSALIOAssert.NotNull(attachmentDetails, "attachmentDetails");
            this.srcAttachment = srcAttachment;
            this.removeAction = removeAction;
            this.attachmentDetails = attachmentDetails;
        }

        public string GetDisplayName()
        {
            return srcAttachment.ToString();
        }

        public void Remove()
        {
            // This wrapper keeps no list of its own, so the callback alone decides what removing
            // means and which collection changes.
            removeAction(srcAttachment);
        }

        public void ShowDetails()
        {
            attachmentDetails.ShowAttachmentDetails(srcAttachment);
        }

        public NORSALIO.Common.Distribution.IAttachment Source
        {
            get { return srcAttachment; }
        }
    }
}
