/*
 * Gathers the values that fill the tray balloon text: the distribution being sent, the pending
 * distribution count, and what remains to download and upload.
 */
namespace NORSALIO.TransferManager.Transfers
{
	public class TmFullStatusInfo
	{
		public string CurrentDistroSubject;
		public TransferRemaining CurrentDistroRemaining;
		public int PendingDistroCount;
		public TransferRemaining DownloadRemaining;
		public TransferRemaining UploadRemaining;
		public TmQuickStatus IconStatus;
	}
}
