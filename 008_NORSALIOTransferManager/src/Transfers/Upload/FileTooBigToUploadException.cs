using System;

namespace NORSALIO.TransferManager.Transfers.Upload
{
	/// <summary>
	/// The file is larger than an upload can carry.
	/// </summary>
	public class FileTooBigToUploadException : Exception
	{
	}
}
