/*
 * An exception that always carries a fixed user-facing message. The message says the custom forms
 * are damaged or wrongly published and that Outlook should be restarted.
 */
#region

using System;

#endregion

namespace NORSALIO.Outlook.Main.Form
{
    public class InvalidFormVersionException : ApplicationException
    {
        public InvalidFormVersionException()
            : base(MESSAGE) {}

        private const string MESSAGE =
            "Thru Outlook Edition custom forms are either corrupted or published incorrectly.\nPlease restart Outlook to restore normal Thru Outlook Edition operation.\n\nPlease contact your administrator if this problem persists.";
    }
}
