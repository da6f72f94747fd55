using System;


namespace NORSALIO.Distribution
{
	/// <summary>
	/// Handler for distribution tasks errors.
	/// </summary>
	public interface IDistributionErrorHandler
	{
		/// <summary>
		/// Creation error handler.
		/// </summary>
		/// <param name="create">
		/// Distribution creation task. 
		/// </param>
		/// <param name="clientSpecificHandler">
		/// Client-specific error handler. 
		/// For example in Outlook the returned {@link Exception Error} 
		/// is checked to be EntryPointNotFoundException exception {e.g illegal subject}
		/// In this case the failed UI element may be cleared and the user may be warned.
		/// </param>
		void CreationError(DistributionCreate create, Action<DistributionCreate> clientSpecificHandler);

		/// <summary>
		/// Updating error handler.
		/// </summary>
		/// <param name="update">
		/// Distribution updating task. 
		/// </param>
		void UpdatingError(DistributionUpdate update);


		/// <summary>
		/// Handler an error apears when user entered an invalid login and password to SMTP server.
		/// <p/>
		/// The error is generated at attempt to send a new email and SMTP server login/password validation fails.<p/>
		/// Will be a login modal dialog.
		/// </summary>
		void InvalidAccount();
	}
}
