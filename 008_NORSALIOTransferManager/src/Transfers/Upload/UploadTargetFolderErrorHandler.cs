/*
 * Handles a FolderDeletedException during upload. ErrorHandlerUtils aborts the failing item
 * together with its related items in the upload queue and explorer, using a fixed reason. If
 * anything was aborted, an "Upload" interrupted message follows, naming the destination path and
 * the affected files and folders. CreateInstance gives each caller a fresh handler that shares the
 * same queue and explorer.
 */
using System;

using NORSALIO.TransferManager.Explorer;
using NORSALIO.TransferManager.Transfers.Common;
using NORSALIO.TransferManager.Transfers.Common.ErrorHandling;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Common.Queue;

namespace NORSALIO.TransferManager.Transfers.Upload
{
	public class UploadTargetFolderErrorHandler : IErrorHandler
	{
		private const string FOLDER_DELETED_MSG = "Target folder has been concurrently deleted";
		/// <summary>
		/// A format string with one placeholder; it is passed together with the destination path to
		/// DisplayTransferInterruptedMessage.
		/// </summary>
		private const string FOLDER_DELETED_REASON_STR = "because target folder \"{0}\" has been concurrently deleted.\r\n";
		private readonly IMainTransferQueue uploadQueue;
		private readonly IExplorerMediator explorer;

		public UploadTargetFolderErrorHandler( IMainTransferQueue uploadQueue, IExplorerMediator explorerMediator )
		{
			this.uploadQueue = uploadQueue;
			this.explorer = explorerMediator;
		}

		public IErrorHandler CreateInstance()
		{
			return new UploadTargetFolderErrorHandler( uploadQueue, explorer );
		}

		public bool CanHandle( Exception error )
		{
			return error is FolderDeletedException;
		}

		public bool HandleError( Exception error, IModifiableTransferItem transferItem )
		{
			var affectedItems = ErrorHandlerUtils.AbortAllRelatedItems(
				transferItem, uploadQueue, explorer, FOLDER_DELETED_MSG );

			// When no item was aborted, no message is shown, but the error is still reported as
			// handled.
			if( affectedItems.ItemsCount > 0 )
			{
				string destinationPath = ErrorHandlerUtils.GetDestinationPath( transferItem );
				ErrorHandlerUtils.DisplayTransferInterruptedMessage( "Upload",
					FOLDER_DELETED_REASON_STR, destinationPath, affectedItems.Files, affectedItems.Folders );
			}

			return true;
		}
	}
}
