/*
 * Shows a modal report dialog and returns true only when it was closed with OK.
 */
using System.Windows.Forms;

namespace NORSALIO.Common.BugReport
{
    public class BugReporter : IBugReporter
    {
        public bool ShowAlert(string alertText, string alertTitle)
        {
            ViewAndEmailReportDialog dialog = new ViewAndEmailReportDialog(alertText, alertTitle);
            dialog.ShowDialog();
            return dialog.DialogResult == DialogResult.OK;
        }
    }
}
