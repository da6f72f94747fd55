/*
 * Inspector processor extended with the protected message, distribution server, attachment list,
 * message filter and attachments controller; IAttachFilesAndFolders and ISaveThruAndClose take
 * this type as their action argument.
 */
using System.Collections.Generic;
using NORSALIO.Common.Distribution;
using NORSALIO.Outlook.Main.Form.Attachment;
using NORSALIO.Outlook.Main.Form.Filters;
using NORSALIO.WS;

namespace NORSALIO.Outlook.Main.Form
{
    public interface ITHRUInspectorProcessor : IInspectorProcessor
    {
        string ProtectedMessage { get; }

        IServerKey DistributionServer { get; }

        IList<IAttachment> Attachments { get; }

        IMessageFilter MessageFilter { get; }

        IAttachmentsViewController AttachmentsController { get; }
    }
}
