using System;
using System.Runtime.Serialization;


namespace NORSALIO.WS.Exceptions
{
	/// <summary>
	/// Custom exception to be thrown when a file or folder 
	/// is deleted on the server.
	/// </summary>
	[Serializable]
	public class FileFolderDeletedException : ServerError
	{
		/// <summary>
		/// True selects the folder-deleted code, false the file-deleted code.
		/// </summary>
		public FileFolderDeletedException(bool folder) : base(folder? ServerErrorCode.FOLDER_DELETED : ServerErrorCode.FILE_DELETED)
		{
		}

		/// <summary>
		/// Used when the exception is deserialized.
		/// </summary>
		public FileFolderDeletedException(SerializationInfo info, StreamingContext context) : base (info, context)
		{
		}
	}
}
