/*
 * Decides for each mail item whether the toolbar should be shown.
 */
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main.Form
{
    public interface IMailInspectorUtils
    {
        bool ShouldShowNORSALIOToolbar(_MailItem mailItem);
    }
}
