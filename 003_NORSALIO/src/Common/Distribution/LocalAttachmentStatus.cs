/*
 * Upload progress of a local attachment: not yet uploaded, failed, or uploaded.
 */
namespace NORSALIO.Common.Distribution
{
    public enum LocalAttachmentStatus
    {
        NOT_UPLOADED,
        UPLOAD_FAILED,
        UPLOADED
    }
}
