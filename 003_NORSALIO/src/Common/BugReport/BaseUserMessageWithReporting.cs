/*
 * Turns an exception into a report: it gathers the exception chain and runtime facts into text,
 * logs it, asks the user through an IBugReporter whether to send it and, if accepted, mails it
 * through an IMailSender to a fixed help address. Subclasses supply the alert text, title, subject
 * and attachment paths, and may set bodyMessage, which leads the report text.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using NORSALIO.Common.Utils;
using log4net;

namespace NORSALIO.Common.BugReport
{
    public abstract class BaseUserMessageWithReporting : IUserMessage
    {
        private const string CANT_SEND_MESSAGES = "Cannot open the form for a new email creation due to an unexpected error. \n\nPlease call 1.800.555.0100 for assistance.";
        public const string HELPCENTER_EMAIL_ADDRESS = "helpcenter@support.example";

        protected IBugReporter reporter;
        protected IMailSender sender;
        protected string bodyMessage;
        protected SystemInformation systemInformation = new SystemInformation();

        protected abstract string GetAlertText();
        protected abstract string GetAlertTitle();
        protected abstract string GetSubjectLetter();
        protected abstract IList<string> GetAttachmentPaths();

        protected BaseUserMessageWithReporting(IMailSender sender, IBugReporter reporter)
        {
            this.reporter = reporter;
            this.sender = sender;
        }

        public void ShowError(Exception e)
        {
            ShowError(e, GetAlertText());
        }

        public void ShowError(String description, Exception e)
        {
            // The caller's description goes on its own line above the subclass's standard alert
            // text.
            ShowError(e, description + "\n" + GetAlertText());
        }

        private void ShowError(Exception e, string fullAlert)
        {
             // The report is built and logged before the try block, so it is logged even when
             // showing or sending fails.
             String exceptionMessage = GetExceptionMessage(e);

            log.Error(exceptionMessage);

            try
            {
                // Mail is sent only when the reporter returns true; any exception from the alert
                // or the send, such as a sender refusing attachments, is logged and replaced by a
                // plain error message.
                if (reporter.ShowAlert(fullAlert, GetAlertTitle()))
                {
                    sender.Send(HELPCENTER_EMAIL_ADDRESS, GetSubjectLetter(), exceptionMessage, GetAttachmentPaths());
                }
            }
            catch (Exception exception)
            {
                log.Error("Can't report error", exception);

                Show.Error(CANT_SEND_MESSAGES);
            }
        }

        private String GetExceptionMessage(Exception e)
        {
            string errorCode = string.Empty;
            // Only ExternalException and its subclasses carry ErrorCode; for other exceptions
            // errorCode stays empty and adds nothing.
            if(e is ExternalException)
            {
                errorCode = "HResult: " + ((ExternalException) e).ErrorCode + "\n";
            }

            StringBuilder sb = new StringBuilder();
            // A null bodyMessage formats as empty text.
            sb.AppendLine(String.Format("{0}{1}\n{2}{3}\n\n{4}\n"
                ,bodyMessage
                , e.GetType()
                , errorCode
                , e.Message
                , e.StackTrace));
            Exception inner = e.InnerException;
            // Walks the InnerException chain from outer to inner; the errorCode computed for the
            // outer exception is printed again for each inner one.
            while (inner != null)
            {
                sb.Append("Inner Exception: ");
                string exceptionMessage = string.Format("{0}\n{1}{2}\n\n{3}", inner.GetType(), errorCode, inner.Message, inner.StackTrace);
                sb.AppendLine(exceptionMessage);
                inner = inner.InnerException;
            }

            sb.AppendLine(string.Format("HasSutdown started {0}", Environment.HasShutdownStarted));
            sb.AppendLine(string.Format("Date: {0}. Time: {1}",
                                       DateTime.Now.ToShortDateString(), 
                                       DateTime.Now.ToLongTimeString()));
            sb.AppendLine(string.Format("Version: {0}", Environment.Version));
            // Records how execution reached this report, which differs from the exception's own
            // stack trace.
            sb.AppendLine(string.Format("Stack trace to user message:\n {0}", Environment.StackTrace));
            sb.AppendLine(string.Format("Processor count: {0}", Environment.ProcessorCount));
            
            return sb.ToString();
        }

        protected static ILog log = LogManager.GetLogger(typeof(BaseUserMessageWithReporting));
    }
}
