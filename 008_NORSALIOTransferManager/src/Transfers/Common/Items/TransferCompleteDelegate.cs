/*
 * Signature for a completion callback that carries no data.
 */
namespace NORSALIO.TransferManager.Transfers.Common.Items {
	public delegate void TransferCompleteDelegate();
}
