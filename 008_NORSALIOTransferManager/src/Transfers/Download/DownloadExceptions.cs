using System;
using System.Collections.Generic;

namespace NORSALIO.TransferManager.Transfers.Download
{
	/// <summary>
	/// The user may not download an item of the transfer.
	/// </summary>
	public class DownloadForbiddenException : Exception
	{
	}

	/// <summary>
	/// The destination has less free space than the download tasks need.
	/// </summary>
	public class NotEnoughSpaceException : Exception
	{
		private readonly long availableSpace;
		private readonly long requiredSpace;
		private readonly IList<DownloadTask> downloadTasks;

		public NotEnoughSpaceException(long availableSpace, long requiredSpace)
			: this(availableSpace, requiredSpace, null)
		{
		}

		public NotEnoughSpaceException(long availableSpace, long requiredSpace, IList<DownloadTask> downloadTasks)
		{
			this.availableSpace = availableSpace;
			this.requiredSpace = requiredSpace;
			this.downloadTasks = downloadTasks;
		}

		public long AvailableSpace
		{
			get { return availableSpace; }
		}

		public long RequiredSpace
		{
			get { return requiredSpace; }
		}

		public IList<DownloadTask> DownloadTasks
		{
			get { return downloadTasks; }
		}
	}
}
