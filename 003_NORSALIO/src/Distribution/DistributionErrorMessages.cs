/*
 * Formats distribution error and warning texts and hands them to the Show helpers. Each display
 * call is routed through Call.Using with the ISynchronizeInvoke supplied at construction. The
 * public methods map an error case to fixed text, a formatted text or the raw exception.
 */
using System.ComponentModel;
using System;

using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.WS;
using NORSALIO.WS.Features;

namespace NORSALIO.Distribution {
	public class DistributionErrorMessages : IDistributionErrorMessages {
		private ISynchronizeInvoke invoker;

		private readonly string INVALID_ACCOUNT =
			"Error saving distribution to Thru server.\nYou no longer have the permission to " +
			"modify this distribution.\n" +
			"Probably this distribution was created under another Thru account.";

		private readonly string UPDATE_ERROR = "Error saving changes to a distribution.";
		private readonly string CREATION_ERROR = "Error posting the distribution to the Thru server.";

		/// <summary>
		/// {0} is replaced with the distribution subject by ShowSmtpError.
		/// </summary>
		private readonly string SMTP_ERROR =
			"Error posting the distribution \"{0}\" to the Thru server.\n" +
			"Cannot send distribution notification to one of the specified email addresses.\n\n" +
			"Please check that all recipient addresses are valid and exist.";

		public DistributionErrorMessages(ISynchronizeInvoke invoker) {
			NORSALIOAssert.NotNull(invoker, "invoker");
			this.invoker = invoker;
		}

		public void ShowError(Exception error) {
			Call.Using(invoker)
				.Method(Show.Error, error);
		}

		public void ShowInvalidAccountError() {
			ShowError(INVALID_ACCOUNT);
		}

		public void ShowSmtpError(string subject) {
			ShowError(String.Format(SMTP_ERROR, subject));
		}

		public void ShowCreationError(Exception error) {
			ShowError(CREATION_ERROR, error);
		}

		public void ShowUpdateError(Exception error) {
			ShowError(UPDATE_ERROR, error);
		}

		public void ShowWarn(string message) {
			Call.Using(invoker)
				.Method(Adapt.ToAction<string, System.Windows.Forms.DialogResult>(Show.Warn), message);
		}

        public void ShowErrorWarn(Exception error) {
            Call.Using(invoker)
                .Method(Show.ErrorWarn, error);
        }

		public void ShowUnsupportedProtectedMessageError(IServerKey server) {
			ShowError(FeaturesProcessor.NotSupportsProtectedMessage(server));
		}

		/// <summary>
		/// Overload for plain text; the overload below pairs a fixed message with the exception.
		/// </summary>
		private void ShowError(string text) {
			Call.Using(invoker)
				.Method(Show.Error, text);
		}

		private void ShowError(string message, Exception error) {
			Call.Using(invoker).Method(Show.Error, message, error);
		}
	}
}
