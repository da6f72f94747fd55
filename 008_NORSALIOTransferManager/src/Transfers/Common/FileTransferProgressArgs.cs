/*
 * Holds a fixed total and transferred amount. Percentage is transfered times 100 divided by total
 * in double arithmetic, so 50 of 200 gives 25.0, and a total of zero gives Infinity or NaN rather
 * than an exception.
 */
namespace NORSALIO.TransferManager.Transfers.Common
{
	public class FileTransferProgressArgs
	{
		private readonly long total;
		private readonly long transfered;

		public FileTransferProgressArgs( long total, long transfered )
		{
			this.total = total;
			this.transfered = transfered;
		}

		public long Total
		{
			get { return total; }
		}

		public long Transfered
		{
			get { return transfered; }
		}

		public double Percentage
		{ get { return transfered * 100.0 / total; } }
	}
}
