using System;
using NORSALIO.WS;

namespace NORSALIO.Distribution
{
	/// <summary>
	/// Defines an interface for displaying various distribution errors.
	/// </summary>
	public interface IDistributionErrorMessages
	{
		/// <summary>
		/// Shows any error.
		/// </summary>
		/// <param name="error">
		/// Error to show.
		/// </param>
		void ShowError(Exception error);

		/// <summary>
		/// Shows SMTP login/password invalid error.
		/// </summary>
		void ShowInvalidAccountError();

		/// <summary>
		/// Shows SMTP server error.
		/// </summary>
		/// <param name="subject">
		/// Subject of the distribution that failed.
		/// </param>
		void ShowSmtpError(string subject);

		/// <summary>
		/// Shows distribution creation error.
		/// </summary>
		/// <param name="error">
		/// The failure cause.
		/// </param>
		void ShowCreationError(Exception error);

		/// <summary>
		/// Shows distribution updating error.
		/// </summary>
		/// <param name="error">
		/// The failure cause.
		/// </param>
		void ShowUpdateError(Exception error);

		/// <summary>
		/// Shows a warn message.
		/// </summary>
		/// <param name="message">
		/// The warn message.
		/// </param>
		void ShowWarn(string message);

		/// <summary>
		/// Reports an exception as a warning rather than an error.
		/// </summary>
		void ShowErrorWarn(Exception error);
		/// <summary>
		/// Raised for protected messages the given server cannot handle.
		/// </summary>
		void ShowUnsupportedProtectedMessageError(IServerKey server);
	}
}
