/*
 * Attachment view actions, used as keys when IAttachmentsView binds actions or sets their
 * visibility.
 */
namespace NORSALIO.Outlook.Main.Form.Attachment
{
    public enum AttachmentActionType
    {
        SHOW_FULL_PATH,
        SELECT_ALL,
        REMOVE,
        RESTORE_ATTACHMENTS
    }
}
