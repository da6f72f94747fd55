/*
 * Handles a DirectoryNotFoundException during download by showing a message. It then aborts the
 * root transfer item that contains the failing item, so the whole containing transfer stops with a
 * fixed reason, not just the one item.
 */
using System;

using NORSALIO.TransferManager.Transfers.Common;
using NORSALIO.TransferManager.Transfers.Common.ErrorHandling;
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Download
{
    public class DirectoryNotFoundErrorHandler : IErrorHandler
	{
		public DirectoryNotFoundErrorHandler( IDownloadErrorMessageUtils messageUtils )
		{
			this.messageUtils = messageUtils;
		}

		public bool HandleError( Exception error, IModifiableTransferItem transferItem )
		{
			messageUtils.ShowDirectoryNotFoundErrorMessage( transferItem );

			ITransferItem containerTransferItemOfDirectory = TransferItemsUtils.GetRoot( transferItem );
			containerTransferItemOfDirectory.AbortOnError( "Could not find the destination directory" );

			return true;
		}

		public bool CanHandle( Exception error )
		{
			return error is System.IO.DirectoryNotFoundException;
		}

		/// <summary>
		/// Returns this same instance, so every caller shares one handler and its messageUtils.
		/// </summary>
		public IErrorHandler CreateInstance()
		{
			return this;
		}

		private IDownloadErrorMessageUtils messageUtils;
	}
}
