/*
 * Background directory operation that can be stopped, reports whether it is in progress, and
 * raises error, completion and progress events.
 */
using System;
using NORSALIO.Common.Utils;

namespace NORSALIO.TransferManager.Transfers.Common
{
	public interface IAsyncDirectoryOperation
	{
		bool InProgress { get; }

		void Stop();

		event Action<DirectoryOperationException> Error;

		event NoArgsAction Completed;

		event NoArgsAction Progress;
	}
}
