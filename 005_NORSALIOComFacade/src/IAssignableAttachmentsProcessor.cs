/*
 * Extends the attachments processor with a setter that loads attachments together with the server
 * they belong to.
 */
using System.Collections.Generic;
using NORSALIO.Common.Distribution;
using NORSALIO.WS;

namespace NORSALIO.ComFacade {
    public interface IAssignableAttachmentsProcessor : IAttachmentsProcessor {
        void SetAttachmentsAndServerKey(List<NORSALIO.Common.Distribution.IAttachment> attachments, IServerKey serverKey);
    }
}
