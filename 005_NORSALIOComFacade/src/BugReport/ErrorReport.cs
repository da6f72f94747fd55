/*
 * Builds the text of an error report from an exception, headed by system and product details. The
 * alert text, title, email subject, support address and instructions are static, so every report
 * shares them. Only the exception message differs per instance, and it is built once in the
 * constructor.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using NORSALIO.Common;
using NORSALIO.Common.BugReport;
using resources;
using SystemInformation = NORSALIO.Common.BugReport.SystemInformation;

namespace NORSALIO.ComFacade.BugReport
{
    public class ErrorReport
    {
        private static readonly string alertText = Strings.UserMessageAlertText;
        private static readonly string alertTitle = Strings.UserMessageAlertTitle;
        /// <summary>
        /// The subject takes the product name, e.g. a name "Pro" gives "Pro addin report".
        /// </summary>
        private static readonly string emailSubject = Product.Name + " addin report";
        private static readonly string address = "support@vendor.example";
        private static readonly string instructions = Strings.UserMessageReportInstructions;
        /// <summary>
        /// One shared instance serves every report; the field has the same name as its type.
        /// </summary>
        private static readonly SystemInformation SystemInformation = new SystemInformation();

        private readonly string exceptionMessage;

        public ErrorReport(Exception e)
        {
            exceptionMessage = GetExceptionMessage(e);
        }

        public string ExceptionMessage
        {
            get { return exceptionMessage; }
        }

        public string AlertText
        {
            get { return alertText; }
        }

        public string AlertTitle
        {
            get { return alertTitle; }
        }

        public string EmailSubject
        {
            get { return emailSubject; }
        }

        public string Address
        {
            get { return address; }
        }

        public string Instructions
        {
            get { return instructions; }
        }

        /// <summary>
        /// The result is the body text, the exception type, an optional HResult line, the message,
        /// a blank line and the stack trace. For a plain exception the error code part is empty, so
        /// the type line is followed directly by the message. ExternalException and its subclasses,
        /// such as COMException, add their error code on its own line.
        /// </summary>
        private static string GetExceptionMessage(Exception e)
        {
            var errorCodeMessage = string.Empty;
            if (e is ExternalException)
            {
                errorCodeMessage = "HResult: " + ((ExternalException) e).ErrorCode + "\n";
            }
            return string.Format("{0}{1}\n{2}{3}\n\n{4}", GenerateBodyMessage(), e.GetType(), errorCodeMessage,
                            e.Message,
                            e.StackTrace);
        }


        private static string GenerateBodyMessage()
        {
            // Append adds no line break after the Windows version text, and AppendLine ends the
            // text only after the host version.
            String addinHostVersion = SystemInformation.GetAddinHostVersionFromExecutable();
            var builder = new StringBuilder(Strings.UserMessageBodyTextStart);
            // The Windows version line, the host version line, then "name: version", then the
            // details heading.
            builder
                .Append(SystemInformation.GetWindowsVersion()).AppendLine(addinHostVersion)
                .Append(Product.Name)
                .Append(": ")
                .AppendLine(Product.Version)
                .AppendLine("Details:\n");
            return builder.ToString();
        }
    }
}
