using System;
using NORSALIO.WS;

namespace NORSALIO.Common.Exceptions
{
	/// <summary>
	/// A folder of a transfer could not be created; when permissions were the problem, the ones
	/// that were needed.
	/// </summary>
	public class FolderCreationException : Exception
	{
		private readonly NORSALIOPermissions neededPermissions;

		public FolderCreationException()
		{
		}

		public FolderCreationException(Exception cause, NORSALIOPermissions neededPermissions)
			: base(cause.Message, cause)
		{
			this.neededPermissions = neededPermissions;
		}

		public bool IsPermissionsProblem
		{
			get { return neededPermissions != 0; }
		}

		public NORSALIOPermissions NeededPermissions
		{
			get { return neededPermissions; }
		}
	}
}
