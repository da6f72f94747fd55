/*
 * Creates a new mail item in Outlook's Drafts folder, fills recipient, subject and body, shows it
 * to the user, then attaches any given files. Init must supply the Outlook application before
 * Send, or app is still null when Send reads its Session.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Common.BugReport;
using NORSALIO.Common.Utils;
using Microsoft.Office.Interop.Outlook;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Common.BugReporter
{
    public interface IOutlookMailSenderInit
    {
        void Init(Microsoft.Office.Interop.Outlook.Application application);
    }

    public class OutlookMailSender : IOutlookMailSenderInit, IMailSender
    {
        public void Send(string emailAddress, string emailSubject, string emailBody, IList<string> attachmentPaths)
        {
            NORSALIOAssert.ArgumentNotNull(emailAddress, "emailAddress");
            NORSALIOAssert.ArgumentNotNull(emailSubject, "emailSubject");
            NORSALIOAssert.ArgumentNotNull(emailBody, "emailBody");

            NameSpace outlookNamespace = app.Session;
            using (NORSALIO.Platform.Com.Object(outlookNamespace))
            {
            MAPIFolder drafts = outlookNamespace.GetDefaultFolder(OlDefaultFolders.olFolderDrafts);
            using (NORSALIO.Platform.Com.Object(drafts))
            {
            // IPM.Note is the message class of an ordinary mail item.
            MailItem mailItem = (MailItem)drafts.Items.Add("IPM.Note");
            using (NORSALIO.Platform.Com.Object(mailItem))
            {
                mailItem.To = emailAddress;
                mailItem.Subject = emailSubject;
                mailItem.Body = emailBody;
                // Display(false) opens the message window without blocking, so Send returns while
                // the user edits.
                mailItem.Display(false);

                if(attachmentPaths != null)
                {
                    foreach (var path in attachmentPaths)
                    {
                        // Each file is attached by value at position 1 with its path as display
                        // name; a null list adds nothing.
                        mailItem.Attachments.Add(path, OlAttachmentType.olByValue, 1, path);
                    }
                }
            }
            }
            }
        }

        public void Init(Microsoft.Office.Interop.Outlook.Application application)
        {
            app = application;
        }

        private Microsoft.Office.Interop.Outlook.Application app;
    }
}
