/*
 * Runs a transfer started with a size, reports progress, completion or an exception through
 * events, and can be stopped while InProgress.
 */
using System;
using NORSALIO.Common;
using Utils = NORSALIO.Common.Utils;

namespace NORSALIO.TransferManager.Transfers.Common.Items {
	public interface ITransferService {
		void Start(long size);
		
		void Stop();
		
		bool InProgress { get; }
		
		event Utils.NoArgsAction OperationComplete;
		event Action<Exception> OperationError;
		event Utils.BinaryAction<int, long> OperationProgress;
	}
}
