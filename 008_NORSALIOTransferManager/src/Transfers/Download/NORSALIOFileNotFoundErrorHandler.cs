/*
 * Handles a NORSALIOFileNotFoundException during download. It deletes the local file at the item's
 * path and then aborts the item with the exception's message.
 */
using System;
using System.IO;

using log4net;

using NORSALIO.TransferManager.Transfers.Common;
using NORSALIO.TransferManager.Transfers.Common.ErrorHandling;
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Download
{
	public class NORSALIOFileNotFoundErrorHandler : IErrorHandler
	{
		public bool HandleError( Exception error, IModifiableTransferItem transferItem )
		{
			// A failed delete is only logged, so the abort below still runs.
			try
			{
                File.Delete( transferItem.LocalPath );
			}
			catch( Exception ex )
			{
				log.Error( "Can't delete concurently deleted file during download.", ex );
			}

			transferItem.AbortOnError( error.Message );

			return true;
		}

		public bool CanHandle( Exception error )
		{
			return error is NORSALIOFileNotFoundException;
		}

		public IErrorHandler CreateInstance()
		{
			// Each call creates a new handler; the handler holds no instance state.
			return new NORSALIOFileNotFoundErrorHandler();
		}

        private static readonly ILog log = LogManager.GetLogger( typeof( NORSALIOFileNotFoundErrorHandler ) );
	}
}
