/*
 * Signature for a progress callback; the uint byte count cannot be negative and tops out near 4
 * GiB.
 */
namespace NORSALIO.TransferManager.Transfers.Common.Items {
	public delegate void TransferProgressDelegate(uint bytesTransferred);
}
