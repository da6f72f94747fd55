using System;

namespace NORSALIO.Browser.ErrorHandler
{
	/// <summary>
	/// Raised when an entry asked for is no longer in the model or at its source.
	/// </summary>
	public class ModelEntryNotFoundException : Exception
	{
	}
}
