using System.Windows.Forms;

namespace NORSALIO.Common.BugReport
{
    /// <summary>
    /// Returns the user's choice only. Sending a report is a separate step.
    /// </summary>
    public interface IBugReporter
    {
        /// <summary>
        /// Show the alert and returns true if user want to deliver report, otherwise false
        /// </summary>
        /// <param name="alertText">Text to show in alert window</param>
        /// <param name="alertTitle">Alert's title</param>
        /// <returns>true if user want to deliver report, otherwise false</returns>
        bool ShowAlert(string alertText, string alertTitle);
    }
}
