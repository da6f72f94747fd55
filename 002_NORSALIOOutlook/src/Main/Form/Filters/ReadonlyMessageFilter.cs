/*
 * Handles read-only items. When attached, it snapshots the item's HTML and plain bodies through
 * the property accessor. FilterMessage writes that snapshot back, and every attachment is marked
 * for removal.
 */
using NORSALIO.Common;
using NORSALIO.Outlook.Common;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main.Form.Filters
{
    using Attachment = Microsoft.Office.Interop.Outlook.Attachment;
    public class ReadonlyMessageFilter : BaseMessageFilter
    {
        private readonly ISafeMailItemPropertyAccessor itemPropertyAccessor;

        private string htmlBody;
        private string plainBody;
        private bool htmlFormat;

        public ReadonlyMessageFilter(ISafeMailItemPropertyAccessor itemPropertyAccessor, IOutlookUtils outlookUtils, IUserMessage userMessage)
            : base(outlookUtils, userMessage)
        {
            this.itemPropertyAccessor = itemPropertyAccessor;
        }

        protected override void AttachToItem(MailItem mailItem)
        {
            htmlBody = itemPropertyAccessor.GetHTMLBody(mailItem);
            plainBody = itemPropertyAccessor.GetBody(mailItem);
            // A non-null HTML body decides the format. Otherwise the plain body is restored.
            htmlFormat = htmlBody != null;
        }

        protected override void FilterMessage(Microsoft.Office.Interop.Outlook._MailItem item)
        {
            if (htmlFormat)
            {
                item.HTMLBody = htmlBody;
            }
            else
            {
                item.Body = plainBody;
            }
        }

        protected override bool NeedRemoveAttachment(Attachment attachment)
        {
            // Unconditionally true, so every attachment is treated as removable.
            return true;
        }
    }
}
