using System;
using System.Runtime.Serialization;


namespace NORSALIO.WS.Exceptions
{
	/// <summary>
	/// Custom exception to be thrown when a folder
	/// does not exist on the server.
	/// </summary>
	[Serializable]
	public class FolderNotAvailableException : ServerError
	{
		public FolderNotAvailableException() : base(ServerErrorCode.FOLDER_DOES_NOT_EXISTS)
		{
		}

		/// <summary>
		/// Rebuilds the exception during deserialization, handing the stored state to the base
		/// constructor.
		/// </summary>
		public FolderNotAvailableException(SerializationInfo info, StreamingContext context) : base (info, context)
		{
		}
	}
}
