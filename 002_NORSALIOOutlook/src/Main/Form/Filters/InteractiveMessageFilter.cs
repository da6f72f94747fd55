/*
 * Filters a message being composed. HtmlFilter removes local-source img, object and embed tags
 * from the HTML body, attachments not referred to by a remote URL in that body are marked for
 * removal, and .vcf attachments are stripped by a one-shot timer after they are added. GetMessage
 * and SetMessage are virtual so a subclass can read and write the body elsewhere, as
 * ExplorerMessageFilter does through the editor DOM. The HtmlFilter's URL lists act as shared
 * state: IsSkipped judges attachments against whatever the last Filter or HasProhibitedTags scan
 * left in them.
 */
using System.Collections.Generic;
using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.Outlook.Common;
using Microsoft.Office.Interop.Outlook;
using OlAttachmentType = Microsoft.Office.Interop.Outlook.OlAttachmentType;

namespace NORSALIO.Outlook.Main.Form.Filters
{
    using Attachment = Microsoft.Office.Interop.Outlook.Attachment;
    public class InteractiveMessageFilter : BaseMessageFilter
    {
        /// <summary>
        /// Interval handed to OneShotTimer for the deferred visit-card removal.
        /// </summary>
        private const int TIMER_INTERVAL = 100;
        private OneShotTimer removeAttachmentsTimer;
        private bool visitCardAdded;
        private readonly HtmlFilter htmlFilter = new HtmlFilter();
        private bool attachmentsDetected;

        public InteractiveMessageFilter(IOutlookUtils outlookUtils, IUserMessage userMessage)
            : base(outlookUtils, userMessage)
        {

        }

        protected sealed override void AttachToItem(MailItem mailItem)
        {
            // A fresh timer is created for each attached item. AttachmentAdded calls Start on it,
            // so AttachToItem must have run first.
            removeAttachmentsTimer = new OneShotTimer(TIMER_INTERVAL);
            removeAttachmentsTimer.Tick += RemoveVisitCardAttachments;
        }

        protected sealed override void DetachFromItem(MailItem mailItem)
        {
            removeAttachmentsTimer.Dispose();
        }

        protected sealed override void FilterMessage(Microsoft.Office.Interop.Outlook._MailItem item)
        {
            string body = GetMessage(item);
            // Filter also rescans the body, which refreshes the URL lists used by IsSkipped.
            string filtered = htmlFilter.Filter(body);
            if (body != null && !body.Equals(filtered))
            {
                SetMessage(item, filtered);
                // After the body is rewritten, the attachment flag is cleared, so
                // GetFilteredDescription omits "Outlook file attachments" on this pass.
                attachmentsDetected = false;
            }
        }

        protected sealed override string GetFilteredDescription()
        {
            List<string> parts = new List<string>();
            if (attachmentsDetected)
            {
                parts.Add("Outlook file attachments");
            }
            if (htmlFilter.LocalImagesDetected)
            {
                parts.Add("local images");
            }
            if (htmlFilter.EmbededObjectsDetected)
            {
                parts.Add("embedded objects");
            }
            // With one or two parts the separator is " and "; with all three parts it is ", ".
            return NORSALIO.Common.StringUtils.Smart.Join(parts, parts.Count > 2 ? ", " : " and ");
        }

        protected sealed override bool HasSomethingToFilter(Microsoft.Office.Interop.Outlook._MailItem mailItem)
        {
            // HasProhibitedTags must come first. It clears and refills the URL lists that
            // IsSkipped then checks the attachments against.
            bool hasProhibitedTags = htmlFilter.HasProhibitedTags(GetMessage(mailItem));
            // Both values are computed before the ||, so the attachments are always walked. That
            // walk is what sets attachmentsDetected through IsSkipped.
            bool hasLocalAttachments = HasLocalAttachments(mailItem);
            return hasProhibitedTags || hasLocalAttachments;
        }

        protected virtual string GetMessage(Microsoft.Office.Interop.Outlook._MailItem item)
        {
            return item.HTMLBody;
        }

        protected virtual void SetMessage(Microsoft.Office.Interop.Outlook._MailItem item, string message)
        {
            item.HTMLBody = message;
        }

        private bool HasLocalAttachments(Microsoft.Office.Interop.Outlook._MailItem mailItem)
        {
            bool hasLocalAttachments = false;
            Attachments attachments = mailItem.Attachments;
            using (NORSALIO.Platform.Com.Object<Attachments>(attachments))
            {
                // Outlook collections are 1-based, hence the loop from 1 to Count. The |= visits
                // every attachment instead of stopping at the first match.
                for (int i = 1; i <= attachments.Count; i++)
                {
                    Attachment attachment = attachments[i];

                    using(NORSALIO.Platform.Com.Object<Attachment>(attachment))
                        hasLocalAttachments |= !IsSkipped(attachment);
                }
            }
            return hasLocalAttachments;
        }

        protected sealed override bool NeedRemoveAttachment(Attachment attachment)
        {
            return !IsSkipped(attachment);
        }

        protected bool IsSkipped(Attachment attachment)
        {
            // An attachment with no file name is always kept.
            string item = attachment.FileName;
            if (CollectionUtils.Is.NullOrEmpty(item)) return true;
            foreach (string url in htmlFilter.RemoteUrls)
            {
                if (url.Contains(item))
                {
                    return true;
                }
            }
            foreach (string url in htmlFilter.LocalUrls)
            {
                if (url.Contains(item))
                {
                    // An attachment that a local tag refers to is removed without setting
                    // attachmentsDetected, because the tag flags already report it.
                    return false;
                }
            }
            attachmentsDetected = true;
            return false;
        }

        protected sealed override void AttachmentAdded(Attachment attachment)
        {
            try
            {
                // Only the most recent addition is remembered: a non-vcf file added before the
                // timer fires clears the flag again. Exceptions are logged at debug level and
                // swallowed.
                visitCardAdded = MessageFilterHelper.IsVisitCardAttachment(attachment);
                removeAttachmentsTimer.Start();
            }
            catch (System.Exception e)
            {
                log.Debug("Error in AttachmentAdded event handler", e);
            }
        }

        private void RemoveVisitCardAttachments()
        {
            if (visitCardAdded)
            {
                // IsVisitCardAttachment is the predicate handed to the inherited StripAttachments.
                StripAttachments(MessageFilterHelper.IsVisitCardAttachment);
            }
            visitCardAdded = false;
        }
    }
}
