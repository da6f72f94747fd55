/*
 * Base for filters bound to the mail item shown in an Outlook inspector. Attach stores the item,
 * hooks its attachment events and then calls the subclass hooks; Detach undoes this in reverse
 * order. Attach must therefore come before Filter, HasSomethingToFilter and Detach. Filter lets
 * the subclass process the message, then removes the attachments selected by NeedRemoveAttachment.
 * Errors from processing are shown to the user, while errors while removing are only logged. While
 * a filter is attached, every attempt to save an attachment from the item is cancelled.
 */
using System;
using NORSALIO.Common;
using Microsoft.Office.Interop.Outlook;
using NORSALIO.Platform;
using log4net;
using Exception = System.Exception;

namespace NORSALIO.Outlook.Main.Form.Filters
{
    public abstract class BaseMessageFilter : IMessageFilter
    {
        protected static ILog log = LogManager.GetLogger(typeof(BaseMessageFilter));
        private IOutlookUtils outlookUtils;
        private IUserMessage userMessage;
        private MailItem item;

        public BaseMessageFilter(IOutlookUtils outlookUtils, IUserMessage userMessage)
        {
            this.outlookUtils = outlookUtils;
            this.userMessage = userMessage;
        }
        
        /// <summary>
        /// Watches the inspector's item: added attachments go to AttachmentAdded and saving an
        /// attachment is refused.
        /// </summary>
        public void Attach(_Inspector inspector)
        {
            // The cast throws InvalidCastException when the inspector's current item is not a mail
            // item.
            item = (MailItem)inspector.CurrentItem;
            item.AttachmentAdd += OnAttachmentAdd;
            item.BeforeAttachmentSave += OnBeforeAttachmentSave;
            AttachToInspector(inspector);
            AttachToItem(item);
        }

        public void Detach()
        {
            // Subclass hooks run first, while item is still set for them.
            DetachFromItem(item);
            DetachFromInspector();
            item.AttachmentAdd -= OnAttachmentAdd;
            item.BeforeAttachmentSave -= OnBeforeAttachmentSave;
            item = null;
        }

        protected virtual void AttachToInspector(_Inspector inspector)
        {
        }
        
        protected virtual void AttachToItem(MailItem mailItem)
        {
        }
        
        protected virtual void DetachFromInspector()
        {
        }
        
        protected virtual void DetachFromItem(MailItem mailItem)
        {
        }
        
        protected abstract void FilterMessage(_MailItem item);

        protected abstract bool NeedRemoveAttachment(Microsoft.Office.Interop.Outlook.Attachment attachment);
        
        public void Filter()
        {
            try
            {
                FilterMessage(item);
                StripAttachments();
            }
            catch (Exception ex)
            {
                userMessage.ShowError(ex);    
            }
        }

        private void StripAttachments()
        {
            if (outlookUtils.Version > OLVersion.OL2007)
            {
                var body = item.Body;
            }

            StripAttachments(NeedRemoveAttachment);
        }
        
        /// <summary>
        /// Outlook's Attachments collection is 1-based. After a successful Remove, the next
        /// attachment moves into slot i, so i advances only when an attachment is kept or could not
        /// be removed.
        /// </summary>
        protected void StripAttachments(Converter<Microsoft.Office.Interop.Outlook.Attachment, bool> filter)
        {
            try
            {
                Attachments attachments = item.Attachments;
                // The using blocks dispose the Com.Object wrapper of the collection and of each
                // attachment fetched, each at the end of its block.
                using (Com.Object(attachments))
                {
                    int i = 1;
                    while (attachments.Count >= i)
                    {
                        Microsoft.Office.Interop.Outlook.Attachment attCom = attachments[i];
                        using (Com.Object(attCom))
                        {

                            if (filter(attCom))
                            {
                                int oldCount = attachments.Count;
                                try
                                {
                                    attachments.Remove(i);
                                }
                                catch (System.Runtime.InteropServices.COMException ex)
                                {
                                    // the attachment could not be removed (e.g. inline images);
                                    // attachments.Count is unchanged then, so skip it to avoid an infinite loop
                                    if (oldCount == attachments.Count)
                                    {
                                        i++;
                                    }
                                }
                            }
                            else
                            {
                                i++;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Removal failures are logged and swallowed, so Filter does not show them to the
                // user.
                log.Error("Error during strip attachments", ex);    
            }
        }        
        
        private void OnAttachmentAdd(Microsoft.Office.Interop.Outlook.Attachment attachment)
		{
			AttachmentAdded(attachment);
		}
		
		protected virtual void AttachmentAdded(Microsoft.Office.Interop.Outlook.Attachment attachment)
		{
		}

		private static void OnBeforeAttachmentSave(Microsoft.Office.Interop.Outlook.Attachment attachment, ref Boolean Cancel)
		{
			// Cancels every save of an attachment from the watched item.
			Cancel = true;
        }

        public bool HasSomethingToFilter()
        {
            return HasSomethingToFilter(item);
        }
        
        /// <summary>
        /// Defaults report nothing to filter and an empty description; subclasses override them.
        /// </summary>
        protected virtual bool HasSomethingToFilter(_MailItem mailItem)
        {
            return false;
        }

        public string Filtered
        {
            get
            {
                return GetFilteredDescription();
            }
        }
        
        protected virtual string GetFilteredDescription()
        {
            return "";
        }
    }
}
