/*
 * Handles any error passed to it by showing an error that names the browsed entry, with the
 * exception, through the injected IUserMessage.
 */
using NORSALIO.Common;

namespace NORSALIO.Browser.ErrorHandler
{
	public class GenericErrorHandler : BaseErrorHandler
	{
		private IUserMessage userMessage;
		
		public GenericErrorHandler(IUserMessage userMessage) : base(false)
		{ this.userMessage = userMessage; }
		
		public override void HandleError(BrowsingErrorArgs args)
		{
			// Without an entry the name is empty, and the message reads Error browsing '' folder.
			string entryName = args.Entry != null ? args.Entry.Name : "";
			userMessage.ShowError("Error browsing '" + entryName + "' folder", args.Error);
		}
	}
}
