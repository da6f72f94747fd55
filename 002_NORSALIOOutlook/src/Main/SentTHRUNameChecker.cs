using System;
using log4net;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Text.RegularExpressions;

namespace NORSALIO.Outlook.Main
{
    /// <summary>
    /// Provides checking the name of the Sent transfer folder:
    /// name is not empty, a simple number or other simple character
    /// </summary>
    public class SentTHRUNameChecker
    {
        public static bool ValidFolderName(string checkedName)
        {
            // Matches a run of digits, a single dot, or an empty string; the leading ":?" is a
            // literal optional colon, so ":5" also matches.
            Regex nameChecker = new Regex(@"^(:?[0-9]+|\.|)$", RegexOptions.ECMAScript);
            // An empty name and a whitespace-only name (empty after Trim) are both rejected.
            return checkedName != "" && !nameChecker.IsMatch(checkedName.Trim());
        }
    }
}
