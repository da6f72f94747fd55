using System;
using System.Collections.Generic;
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers
{
	/// <summary>
	/// What is left of a set of transfer items.
	/// </summary>
	public static class Remaining
	{
		public static long Size(IList<ITransferItem> items)
		{
			long size = 0;
			foreach (ITransferItem item in items)
			{
				if (item.Status != TransferStatus.COMPLETED) size += item.Size - item.ProcessedSize;
			}
			return size;
		}

		/// <summary>
		/// The time the size takes at the rate in bytes per second; at least one second, and one
		/// second when there is no rate.
		/// </summary>
		public static TimeSpan Time(long size, int rate)
		{
			long seconds = rate > 0 ? size / rate : 0;
			return TimeSpan.FromSeconds(Math.Max(1, seconds));
		}
	}
}
