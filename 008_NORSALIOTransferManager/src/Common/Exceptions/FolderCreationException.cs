using System;
using NORSALIO.WS;

namespace NORSALIO.Common.Exceptions
{
	/// <summary>
	/// A folder of a transfer could not be created. NeededPermissions names the permissions on the
	/// parent that were missing, when that was the cause.
	/// </summary>
	public class FolderCreationException : Exception
	{
		private readonly NORSALIOPermissions neededPermissions;

		public FolderCreationException()
		{
		}

		public FolderCreationException(NORSALIOPermissions neededPermissions)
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
