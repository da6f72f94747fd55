/*
 * Finer sub-stages of a transfer, from setup through pre-check and transfer to post-check.
 */
namespace NORSALIO.TransferManager.Transfers.Common.Items {
	public enum MinorTransferStatus {
		NONE, SETUP, PRE_CHECK, TRANSFER, POST_CHECK
	}
}
