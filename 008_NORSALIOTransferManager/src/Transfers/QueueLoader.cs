/*
 * Loads one persisted transfer queue in two steps: LoadQueue reads the items into a field, and
 * OnSuccess then adds them to the queue and raises LoadComplete. It is passed to an asynchronous
 * executor as the result receiver of its own LoadQueue. OnError raises LoadComplete without adding
 * anything, so listeners that count completions still advance.
 */
using NORSALIO.Common.Utils;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Common.Queue;
using NORSALIO.TransferManager.Transfers.Persistence;

namespace NORSALIO.TransferManager.Transfers
{
	class QueueLoader : NORSALIO.Common.IResultReceiver
	{
		private ITransferItem[] items;
		private ITransferQueueLoader loader;
		private ITransferQueue queue;
		private NoArgsAction ea;

		public QueueLoader(ITransferQueueLoader loader, ITransferQueue queue)
		{
			this.loader = loader;
			this.queue = queue;
		}

		public void LoadQueue()
		{
			items = loader.LoadTransferQueue(queue);
		}

		public void OnSuccess()
		{
			AddItems(items, queue);
			// Dropping the array after the items are added means the loaded items are no longer
			// held here once they are in the queue.
			items = null;
			FireLoadComplete();
		}

		private void AddItems(ITransferItem[] items, ITransferQueue queue)
		{
			foreach (ITransferItem item in items)
			{
				queue.Add(item);
			}
		}

		public void OnError(System.Exception e)
		{
			FireLoadComplete();
		}

		public event NoArgsAction LoadComplete
		{
			// The accessors lock on the instance, so subscribing and unsubscribing from several
			// threads cannot lose a combined delegate.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				ea = (NoArgsAction) System.Delegate.Combine(ea, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				ea = (NoArgsAction) System.Delegate.Remove(ea, value);
			}
		}

		private void FireLoadComplete()
		{
			if (ea != null)
			{
				ea();
			}
		}
	}
}
