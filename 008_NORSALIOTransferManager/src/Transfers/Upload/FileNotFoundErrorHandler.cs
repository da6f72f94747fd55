/*
 * Turns a missing local source into an aborted upload. CanHandle accepts only
 * FileNotFoundException, and HandleError records the item at full size with progress 100 before
 * aborting it with a folder or file message. CreateInstance gives each caller a new handler.
 */
namespace NORSALIO.TransferManager.Transfers.Upload
{
	using System;
	using NORSALIO.TransferManager.Transfers.Common.Items;
	using NORSALIO.TransferManager.Transfers.Common.ErrorHandling;

	/// <summary>
	/// Handles file not found exception on upload
	/// </summary>
	public class FileNotFoundErrorHandler : IErrorHandler, IErrorHandlerPrototype
	{
		public bool HandleError(Exception ex, IModifiableTransferItem item)
		{
			TransferItemTypeRecognizer recognizer = new TransferItemTypeRecognizer();
			item.SetTransferInfo(item.Size, 100);
			item.AbortOnError(string.Format("Source {0} not found", recognizer.IsFolder(item) ? "folder" : "file"));
			return true;
		}

		public bool CanHandle(Exception error)
		{
			return error is System.IO.FileNotFoundException;
		}

		public IErrorHandler CreateInstance()
		{
			return new FileNotFoundErrorHandler();
		}
	}
}
