/*
 * Attachment data plus Accept, which dispatches to the local or remote visitor overload.
 */
namespace NORSALIO.Common.Distribution
{
    public interface IAttachment
    {
        FileFolderType Type { get; }
        int Id { get; }
        bool IsCreatedOnServer { get; }
        string Name { get; }
        void Accept( IAttachmentVisitor visitor );
    }
}
