/*
 * Supplies the error-report texts for the base reporting message class. The overrides return fixed
 * subject, alert text and title constants, and the constructor builds the report body once from
 * system information and the product version.
 */
using System.Collections.Generic;
using NORSALIO.Common;
using NORSALIO.Common.BugReport;
using NORSALIO.Config;

namespace NORSALIO.TransferManager
{
	public class UserMessage : BaseUserMessageWithReporting
	{
		public const string TM_SUBJECT_LETTER = "Vantrix Explorer Report";

		public const string TM_ALERT_TEXT =
			"System malfunction has been detected.\n\n" +
			"Please click a button below to view and email the report to Vantrix support. " +
			"If you can describe what you were doing when the error occurred, please include this information into the report." +
			"\n\nPlease call 1.800.555.0199 for assistance.";

		public const string TM_ALERT_TITLE = "System malfunction has been detected";

		/// <summary>
		/// C# runs the base constructor before this body, so the report body is built after the
		/// base class has set up its state.
		/// </summary>
		public UserMessage(IMailSender sender, IBugReporter reporter) : base(sender, reporter)
		{
			GenerateBodyMessage();
		}

		/// <summary>
		/// Assigns bodyMessage fresh rather than appending, then adds the Windows version, a second
		/// version string from systemInformation and the product version, leaving a prompt for the
		/// user's description at the top and a Details heading at the end.
		/// </summary>
		void GenerateBodyMessage()
		{
			bodyMessage = "Please describe what you were doing when the error occurred:\n\n\nSystem configuration:\n\n";
			bodyMessage += systemInformation.GetWindowsVersion();
			bodyMessage += systemInformation.GetOutlookVersionFromExecutable() + "\n";
			bodyMessage += "Vantrix Outlook Edition (TM): " + Product.Version + "\n";
			bodyMessage += "Details:\n\n";
		}

		protected override string GetAlertText()
		{
			return TM_ALERT_TEXT;
		}

		protected override string GetAlertTitle()
		{
			return TM_ALERT_TITLE;
		}

		protected override string GetSubjectLetter()
		{
			return TM_SUBJECT_LETTER;
		}

		/// <summary>
		/// Returns null, so this class supplies no attachment paths.
		/// </summary>
		protected override IList<string> GetAttachmentPaths()
		{
			return null;
		}
	}
}
