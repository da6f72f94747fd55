/*
 * Handles the server's file-not-found exception during upload. UploadService.GetUploadedFileIDs
 * raises it when the server returned no file ID. The handler first re-checks upload rights on the
 * destination folder, then shows a generic internal server error and aborts the item.
 * CreateInstance passes the same two helpers to a new handler.
 */
using System;

using NORSALIO.TransferManager.Transfers.Common;
using NORSALIO.TransferManager.Transfers.Common.ErrorHandling;
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Upload
{
	/// <summary>
	/// Обработчик ошибок, возникающих во время закачки, когда на удаленной стороне не видны файлы
	/// из-за политик доступа.
	/// </summary>
	public class RemoteFileNotFoundErrorHandler : IErrorHandler, IErrorHandlerPrototype
	{
		private ITransferUtils transferUtils;
		private ITransferErrorMessageUtils messageUtils;

		public RemoteFileNotFoundErrorHandler(ITransferUtils transferUtils, ITransferErrorMessageUtils messageUtils)
		{
			this.transferUtils = transferUtils;
			this.messageUtils = messageUtils;
		}

		#region IErrorHandler Members

		public bool CanHandle(Exception error)
		{
			return error is NORSALIOFileNotFoundException;
		}

		public bool HandleError(Exception ex, IModifiableTransferItem item)
		{
			if (ex is NORSALIOFileNotFoundException)
			{
				transferUtils.CheckCanUpload(item.Server, item.DestinationFolderId, true);
				messageUtils.ShowErrorMessage("Internal server error.\r\nPlease contact your administrator.", item);
				// The item may already be aborted on error by this point, so it is aborted only
				// when it is not.
				if (item.Status != TransferStatus.ABORTED_ON_ERROR) item.AbortOnError("Internal server error.\r\nPlease contact your administrator.");
				return true;
			} else return false;
		}

		public IErrorHandler CreateInstance()
		{
			return new RemoteFileNotFoundErrorHandler(transferUtils, messageUtils);
		}

		#endregion
	}
}
