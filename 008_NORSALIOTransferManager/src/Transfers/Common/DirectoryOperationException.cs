using System;
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Common
{
	/// <summary>
	/// Failure of a directory operation on a folder item; the cause is the inner exception.
	/// </summary>
	public class DirectoryOperationException : Exception
	{
		public DirectoryOperationException(Exception cause, IModifiableTransferItem item)
			: base(cause.Message, cause)
		{
		}
	}
}
