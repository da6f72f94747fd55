/*
 * Central place for message boxes: errors, warnings, Yes/No confirmations and exclamations, plus
 * formatting that adds error details to a description. Error variants log the text or exception
 * through log4net and then show a box with the Error icon. ErrorWarn shows the same icon without
 * logging. Confirmations default to No. ConfigurableWarning shows a separate dialog with a
 * checkbox and disposes it after use.
 */
using System;
using System.Net;
using System.Windows.Forms;
using NORSALIO.Common.GUI;
using log4net;

namespace NORSALIO.Common
{
	public static class Show
	{
		public const string SERVER_CHANGED_IN_EXPLORER =
			"THRU Ticket authentication server has been reconfigured\n" +
			"to work with another THRU server.\n\n" +
			"Folders structure will now be re-loaded.\n\n" +
			"Please contact your administrator for more information.";
		public const string SERVER_CHANGED_IN_OUTLOOK =
			"THRU Ticket authentication server has been reconfigured\n" +
			"to work with another THRU server.\n\n" +
			"Distribution list will now be re-loaded.\n\n" +
			"Please contact your administrator for more information.";
		
		private const string CONFIRM_CAPTION= "Warning!";
		private const MessageBoxIcon CONFIRM_ICON = MessageBoxIcon.Question;
		
		private const string WARNING_CAPTION = "Warning!";

		/// <summary>
		/// The private Error overloads are where every public error variant ends up; the owner
		/// form, when given, parents the box.
		/// </summary>
		private static DialogResult Error(
			IWin32Window owner,
			string text, string title,
			MessageBoxButtons buttons)
		{
			return MessageBox.Show(owner, text, title, buttons, MessageBoxIcon.Error);
		}

		private static DialogResult Error(
			string text, string title,
			MessageBoxButtons buttons)
		{
			return MessageBox.Show(text, title, buttons, MessageBoxIcon.Error);
		}
		
		
		public static void Error(string text)
		{
			log.Error("Show.Error(string): " + text);
			Error(text, "Error", MessageBoxButtons.OK);
		}

		public static void Error(IWin32Window owner, string text)
		{
			log.Error("Show.Error(string): " + text);
			Error(owner, text, "Error", MessageBoxButtons.OK);
		}

		public static void Error(Exception e)
		{
			// The full exception, stack included, is logged, but the box shows only its message.
			log.Error("Show.Error", e);
			Error(e.Message);
		}
		
		public static void Error(string desc, Exception e)
		{
			// Logged under the generic text "Error"; the box shows desc followed by the reason.
			log.Error("Error", e);
			Error(FormatMessage(desc, e));
		}

		/// <summary>
		/// For example, desc "Upload failed" with a WebException "Timeout" gives "Upload
		/// failed\r\nError details: Network error occurred. Timeout".
		/// </summary>
		public static string FormatMessage(string desc, Exception e)
		{
			string reason = e.Message;
			if (e is WebException)
			{
				reason = "Network error occurred. " + reason;
			}
			return FormatMessage(desc, reason);
		}

		public static string FormatMessage(string desc, string reason)
		{
			return desc + "\r\nError details: " + reason;
		}
		
		public static DialogResult Warn(string message, MessageBoxButtons buttons)
		{
			return MessageBox.Show(message, WARNING_CAPTION, buttons, MessageBoxIcon.Warning);
		}

		public static DialogResult Warn(string message)
		{
			return Warn(message, MessageBoxButtons.OK);
		}

		public static void ErrorWarn(string message)
		{
			ErrorWarn(message, MessageBoxButtons.OK);
		}

		public static DialogResult ErrorWarn(string message, MessageBoxButtons buttons)
		{
			// Error icon under the "Warning!" caption, with no log entry.
			return Error(message, WARNING_CAPTION, buttons);
		}
		
		public static void ErrorWarn(Exception e)
		{
			ErrorWarn(e.Message);
		}
		
		public static DialogResult Confirm(string message)
		{
			return Confirm(message, CONFIRM_CAPTION);
		}
		
		public static DialogResult Confirm(string message, string caption)
		{
			return Confirm(message, caption, MessageBoxIcon.Question);
		}
				
		public static DialogResult Confirm(string message, MessageBoxIcon icon)
		{
			return Confirm(message, CONFIRM_CAPTION, icon);
		}

		public static DialogResult Confirm(IWin32Window parent, string message, string title)
		{
			// Button2 makes No the default, so pressing Enter declines.
			return MessageBox.Show(parent, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
		}

		public static DialogResult Confirm(string message, string caption, MessageBoxIcon icon)
		{
			// Button2 makes No the default button here as well.
			return MessageBox.Show(message, caption, MessageBoxButtons.YesNo, icon, MessageBoxDefaultButton.Button2);
		}

		public static void Exclamation(string message, string title)
		{
			MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
		
		public static void TryAgain(string desc, Exception error)
		{
			string tryAgain = "Please try again or contact your administrator.";
			// The try-again advice is appended after a blank line to the formatted description and
			// reason.
			Error(FormatMessage(desc, error) + "\n\n" + tryAgain);
		}
		
		public static bool ConfigurableWarning(string message, string checkBoxText, string title, bool initialState)
		{
			IConfigurableWarning warning = new ConfigurableWarning(message, checkBoxText, title);
			// The initial checkbox state is passed to Display, and whatever Display returns is
			// handed back after the dialog is disposed.
			bool result = warning.Display(initialState);
			warning.Dispose();
			return result;
		}

		private static readonly ILog log = LogManager.GetLogger(typeof (Show));
	}
}
