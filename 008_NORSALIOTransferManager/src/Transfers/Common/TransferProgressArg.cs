namespace NORSALIO.TransferManager.Transfers.Common
{
	/// <summary>
	/// Progress of one web client transfer: bytes written of the overall length. A progress
	/// handler sets Cancel when it failed.
	/// </summary>
	public class TransferProgressArg
	{
		private readonly long overall;
		private readonly long transfered;

		public TransferProgressArg(long overall, long transfered)
		{
			this.overall = overall;
			this.transfered = transfered;
		}

		public long Transfered
		{
			get { return transfered; }
		}

		public int Percentage
		{
			get { return overall == 0 ? 0 : (int)(transfered * 100 / overall); }
		}

		public bool Cancel;
	}
}
