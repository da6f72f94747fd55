/*
 * Transfer behavior applied to a modifiable item across its life: creation, preparation, start,
 * stop, resume, restart and abort, with an abort variant that carries an error description.
 */
namespace NORSALIO.TransferManager.Transfers.Common.Items
{
	public interface IItemTransferStrategy
	{
		void Start(IModifiableTransferItem item);

		void Abort(IModifiableTransferItem item);

		void AbortOnError(IModifiableTransferItem item, string description);

		void Prepare(IModifiableTransferItem item);

		void Restart(IModifiableTransferItem item);

		void OnCreate(IModifiableTransferItem item);

		void StopTransfer(IModifiableTransferItem item);

		void Resume(IModifiableTransferItem item);
	}
}
