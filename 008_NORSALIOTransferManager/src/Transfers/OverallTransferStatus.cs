/*
 * Combined transfer state: none, upload, download, or both in progress.
 */
namespace NORSALIO.TransferManager.Transfers
{
   public enum OverallTransferStatus { NO_TRANSFER, UPLOAD_IN_PROGRESS, DOWNLOAD_IN_PROGRESS, UL_AND_DL_IN_PROGRESS }
}
