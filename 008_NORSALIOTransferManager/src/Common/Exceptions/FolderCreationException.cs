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

	/// <summary>
	/// The user's home folder is not on the server; the server's error, when it gave one.
	/// </summary>
	public class NoHomeFolderException : Exception
	{
		private readonly ServerError error;

		public NoHomeFolderException(ServerError error)
		{
			this.error = error;
		}

		public ServerError Error
		{
			get { return error; }
		}
	}

	/// <summary>
	/// The outbox folder of the distributions could not be found or made.
	/// </summary>
	public class OutboxCreationException : Exception
	{
		public OutboxCreationException(Exception cause) : base(cause.Message, cause)
		{
		}
	}
}
