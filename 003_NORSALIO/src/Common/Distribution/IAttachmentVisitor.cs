/*
 * Visitor that splits attachments into LocalAttachment and RemoteAttachment, the two concrete
 * kinds.
 */
namespace NORSALIO.Common.Distribution
{
    public interface IAttachmentVisitor
    {
        void Visit(LocalAttachment att);
        void Visit(RemoteAttachment att);
    }
}
