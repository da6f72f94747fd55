/*
 * Summarises tray status as the overall transfer state plus whether distributions are queued. It
 * has value equality so that it can key the tray icon dictionary.
 */
namespace NORSALIO.TransferManager.Transfers
{
	public class TmQuickStatus
	{
		public OverallTransferStatus Status;
		public bool DistrosInQueue;

		public TmQuickStatus(OverallTransferStatus status, bool distrosInQueue)
		{
			Status = status;
			DistrosInQueue = distrosInQueue;
		}

		public override bool Equals(object obj)
		{
			TmQuickStatus other = obj as TmQuickStatus;
			if (other == null) return false;
			return other.Status == Status && other.DistrosInQueue == DistrosInQueue;
		}

		public override int GetHashCode()
		{
			// false hashes to 0 and true to 1, so a status with underlying value 2 gives 2 without
			// queued distributions and 102 with them.
			return Status.GetHashCode() + 100 * DistrosInQueue.GetHashCode();
		}
	}
}
