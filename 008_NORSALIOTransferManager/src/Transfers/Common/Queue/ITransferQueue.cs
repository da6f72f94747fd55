/*
 * Holds transfer items in a list, lets a visitor walk them and starts them. Starting later items
 * can be switched off and back on, completed items can be removed automatically, and item status
 * changes surface through SubItemStatusChanged.
 */
using System.Collections;
using System.Collections.Generic;
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Common.Queue {
	public interface ITransferQueue : IEnumerable {
		List<ITransferItem> Items { get; }

		void Add(ITransferItem item);

		void Traverse(ITransferItemVisitor visitor);
		
		void Start();
		
		void StartSubsequentItems();
		
		void Clear();
		
		bool RemoveItemsOnCompletion {
			get;
			set;
		}
		
		void DisableSubsequentItemsStart();
		
		void EnableSubsequentItemsStart();

		event TransferItemStatusChangedDelegate SubItemStatusChanged;
	}
}
