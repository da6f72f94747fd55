using NORSALIO.Browser.Controller;
using NORSALIO.Browser.Model;

namespace NORSALIO.Browser.ErrorHandler
{
	/// <summary>
	/// Handles ModelEntryNotFound error. This is unrecoverable error that may occur when browsing different resources.
	/// </summary>
	public class ModelEntryNotFoundErrorHandler : BaseErrorHandler
	{
		public ModelEntryNotFoundErrorHandler(bool silent) : base(silent) {}

		public override void HandleError(BrowsingErrorArgs args)
		{
			if (args.Error is ModelEntryNotFoundException)
			{
				// When not silent, StopProcessing is left as it is and the error passes on.
				if (Silent)
				{
					args.StopProcessing = true;
				}
			}
		}
	}
}
