/*
 * Handles an upload that is too large. It accepts only FileTooBigToUploadException, which
 * UploadService.Start throws when the file size exceeds its limit. HandleError warns the user with
 * the file path and the size, given to three decimal places with units, then aborts the item with
 * a shorter message.
 */
namespace NORSALIO.TransferManager.Transfers.Upload
{
	using System;
	using NORSALIO.TransferManager.Transfers.Common.Items;
	using NORSALIO.TransferManager.Transfers.Common.ErrorHandling;
	using NORSALIO.Common;
	

	/// <summary>
	/// Обработчик ошибки загруки слишком болшого файла.
	/// </summary>
	public class FileTooBigErrorHandler : IErrorHandler, IErrorHandlerPrototype
	{
		public bool HandleError(Exception ex, IModifiableTransferItem item)
		{
			System.Diagnostics.Debug.Assert(item is FileTransferItem);
						
			string message =
				"Uploading of the files larger than 1.95GB is not supported\n\r"+
				" in this version of Thru. Outlook Edition.\r\n\r\n" +
				"The following file will not be uploaded:\n\rFile: {0}\n\r" +
				"File size: {1}\n\r";
			
			Show.Warn(string.Format(message, item.LocalPath, SizeUtils.GetSizeWithUnits(item.Size, 3)));
			item.AbortOnError("Uploading of the files larger than 1.95Gb is not supported in this version of Thru. Outlook Edition.");
			return true;
		}

		public bool CanHandle(Exception error)
		{
			return error is FileTooBigToUploadException;
		}

		public IErrorHandler CreateInstance()
		{
			// Returns this object rather than a copy, so every caller shares one handler; the
			// class holds no fields, so no state is shared between them.
			return this;
		}


	}
}
