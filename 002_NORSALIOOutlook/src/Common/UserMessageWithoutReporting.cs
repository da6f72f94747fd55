/*
 * Logs an exception with log4net and then shows the user an alert. The alert text is built from
 * the exception message and stack trace, followed by fixed support instructions. Both ShowError
 * overloads show the same alert; the description goes only to the log.
 */
using log4net;
using System;
using System.Linq;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NorsalioUtils = NORSALIO.Common.Utils;

namespace NORSALIO.Outlook.Common
{
    class UserMessageWithoutReporting : NORSALIO.Common.IUserMessage
    {
        protected static ILog log = LogManager.GetLogger(typeof(UserMessageWithoutReporting));

        public void ShowError(System.Exception e)
        {
            log.Error(e);
            Show.Error(GenerateAlertMessage(e));
        }

        public void ShowError(string description, System.Exception e)
        {
            log.Error(description, e);
            Show.Error(GenerateAlertMessage(e));
        }

        private string GenerateAlertMessage(System.Exception e)
        {
            string msg = "Error closing Outlook.\n\n";
            // The details line is left out when the exception message is null or empty.
            if (!Is.NullOrEmpty(e.Message))
            {
                msg += "Error details: " + e.Message + ".\n";
            }

            // The stack trace text follows a fixed label, and the fixed contact and copy
            // instructions come after it.
            string[] messages = e.StackTrace.Split(new char[] { '\n' }, 10);
            string condensed = string.Join("\n", messages);
            msg += "Stacktrace: ";
            msg += condensed + ".\n\n";
            msg += "Please email the error report to technical support (support@vendor.example).\n";
            msg += "Press Ctrl+C to copy the error information to the clipboard.\n";
            msg += "If you can describe what you were doing when the error occurred, please include this information into the report.\n\n";
            msg += "Please call 1.800.555.0100 for assistance.";

            return msg;
        }
    }
}
