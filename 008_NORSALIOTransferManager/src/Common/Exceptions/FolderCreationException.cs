using System;

namespace NORSALIO.Common.Exceptions
{
	/// <summary>
	/// A folder of a transfer could not be created.
	/// </summary>
	public class FolderCreationException : Exception
	{
	}
}
