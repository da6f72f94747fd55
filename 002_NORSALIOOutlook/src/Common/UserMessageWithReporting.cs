/*
 * Supplies the Outlook-specific alert text, title, mail subject and log attachments for the base
 * reporting message, and builds a report body that describes the system. Init takes the running
 * Outlook application: it builds bodyMessage from the Windows version, Outlook version, product
 * version and loaded Outlook plugins, then passes the same application to the mail sender.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Common;
using NORSALIO.Common.BugReport;

namespace NORSALIO.Outlook.Common
{
    public class UserMessageWithReporting : BaseUserMessageWithReporting, IOutlookUserMessageInit
    {
        public const string OUTLOOK_SUBJECT_LETTER = "Zentrix Plugin Report";

        public const string OUTLOOK_ALERT_TEXT =
            "Possible multiple plugin conflict has occured.\n\n" +
            "Please click a button below to view and email "+
            "the report to Zentrix support. If you can describe what you were " +
            "doing when the error occurred, please include this " +
            "information into the report." +
        "\n\nPlease call 1.800.555.0100 for assistance.";

        public const string OUTLOOK_ALERT_TITLE =
            "Possible multiple plugin conflict has occured";

        /// <summary>
        /// The sender is stored by the base as IMailSender and cast back to the Outlook init
        /// interface in Init, so the object passed must implement both, or the cast throws
        /// InvalidCastException.
        /// </summary>
        public UserMessageWithReporting(BugReporter.IOutlookMailSenderInit sender, IBugReporter reporter)
            : base((IMailSender)sender, reporter)
        {
        }

        #region IOutlookUserMessageInit Members

        public void Init(Microsoft.Office.Interop.Outlook.Application app)
        {
            GenerateBodyMessage(app);
            ((BugReporter.IOutlookMailSenderInit)sender).Init(app);
        }

        private void GenerateBodyMessage(Microsoft.Office.Interop.Outlook.Application app)
        {
            // Plain assignment resets the body, so calling Init again rebuilds it instead of
            // appending a second copy.
            bodyMessage = "Please describe what you were doing when the error occurred:\n\n\n" +
                    "System configuration:\n\n";
            bodyMessage += systemInformation.GetWindowsVersion();
            bodyMessage += "Outlook: " + app.Version + "\n";
            bodyMessage += "Zentrix Outlook Edition (Outlook): " + Product.Version + "\n";
            bodyMessage += systemInformation.GetOutlookPlugins(app);
            bodyMessage += "Details:\n\n";
        }

        #endregion


        protected override string GetAlertText()
        {
            return OUTLOOK_ALERT_TEXT;
        }

        protected override string GetAlertTitle()
        {
            return OUTLOOK_ALERT_TITLE;
        }

        protected override string GetSubjectLetter()
        {
            return OUTLOOK_SUBJECT_LETTER;
        }

        protected override IList<string> GetAttachmentPaths()
        {
            // Every log file path that LoggingUtils reports is attached to the report mail.
            return LoggingUtils.GetLogFilePaths();
        }
    }
}
