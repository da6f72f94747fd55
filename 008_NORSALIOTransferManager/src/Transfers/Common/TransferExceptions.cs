using System;

namespace NORSALIO.TransferManager.Transfers.Common
{
	/// <summary>
	/// The user may not upload into the target folder.
	/// </summary>
	public class UploadForbiddenException : Exception
	{
	}

	/// <summary>
	/// The target folder was deleted in a concurrent session.
	/// </summary>
	public class FolderDeletedException : Exception
	{
		public FolderDeletedException(string message) : base(message)
		{
		}
	}

	/// <summary>
	/// A file or folder of the transfer is not on the server.
	/// </summary>
	public class NORSALIOFileNotFoundException : Exception
	{
		public NORSALIOFileNotFoundException(string message, Exception inner) : base(message, inner)
		{
		}
	}

	/// <summary>
	/// The file was updated on the server while it was downloaded.
	/// </summary>
	public class VersionConflictException : Exception
	{
		public VersionConflictException(string message) : base(message)
		{
		}
	}
}
