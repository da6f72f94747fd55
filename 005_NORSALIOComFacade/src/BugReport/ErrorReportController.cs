/*
 * Implements the user message interface by opening an error report dialog for an exception.
 * ShowError builds a report, fills the dialog, wires its copy, send and email events and displays
 * it. The report is stored in a field, so those handlers read the most recent report, and a later
 * ShowError replaces it for them too. Failures in copying or starting the mail client are logged
 * and not rethrown.
 */
using System;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.BugReport;
using NORSALIO.Common.Utils;
using log4net;

namespace NORSALIO.ComFacade.BugReport
{
    public class ErrorReportController : IUserMessage
    {
        private readonly IErrorReportDialogFactory dialogFactory;
        private readonly IProcessRunner runner;
        private ErrorReport report;

        public ErrorReportController(IErrorReportDialogFactory dialogFactory, IProcessRunner runner)
        {
            this.dialogFactory = dialogFactory;
            this.runner = runner;
        }

        public void ShowError(Exception e)
        {
            report = new ErrorReport(e);
            IErrorReportDialog dialog = dialogFactory.CreateDialog();
            dialog.AlertText = report.AlertText;
            dialog.ReportText = report.ExceptionMessage;
            dialog.Title = report.AlertTitle;
            dialog.SendReportButtonVisible = true;
            dialog.OpenEmailClient += OpenEmailClient;
            // The anonymous delegate captures this dialog, so SendReport changes the same dialog
            // that raised the event.
            dialog.SendReport += delegate { SendReport(dialog); };
            dialog.CopyReportText += CopyReportText;
            dialog.Display();
        }

        private void CopyReportText()
        {
            try
            {
                // Clipboard.SetText throws on null or empty text and off an STA thread; such
                // failures are only logged at Info level.
                Clipboard.SetText(report.ExceptionMessage);
            }
            catch (Exception e)
            {
                log.Info("Could not copy exception message to clipboard", e);
            }
        }

       

        /// <summary>
        /// Switches the open dialog to instructions mode: the send button is hidden, the
        /// instructions are shown, and the alert text is replaced by them.
        /// </summary>
        private void SendReport(IErrorReportDialog dialog)
        {
            dialog.CloseButtonCaption = "&Close Dialog";
            dialog.ReportInstructionVisible = true;
            dialog.SendReportButtonVisible = false;
            dialog.AlertText = report.Instructions;
        }

        private void OpenEmailClient()
        {
            try
            {
                // The address and subject are encoded before they go into the mailto link, and the
                // runner starts the link so the system mail handler can open it.
                var mailToLink = string.Format("mailto:{0}?subject={1}", MailSenderUtils.Encode(report.Address), MailSenderUtils.Encode(report.EmailSubject));
                runner.RunProcess(mailToLink);
            }
            catch (Exception ex)
            {
                log.Error("Could not start email client", ex);
            }
        }

        /// <summary>
        /// The description is ignored; the dialog shows only the exception report.
        /// </summary>
        public void ShowError(string description, Exception e)
        {
            ShowError(e);
        }

        private static readonly ILog log = LogManager.GetLogger(typeof(ErrorReportController));
    }
}
