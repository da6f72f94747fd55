using System;
using System.Collections;
using System.Collections.Generic;

using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Common.Queue
{
    /// <summary>
    /// Represents queue for watching changing states (see <see cref="TransferStatus"/>) 
    /// of ,otherwise independent, tasks (see interface <see cref="ITransferItem"/>).
    /// </summary>
    public class TransferQueue : IMainTransferQueue
    {
        /// <summary>
        /// cardinality is the number of items TransferStarter is allowed to start at one time.
        /// </summary>
        private int cardinality;
        private bool removeItemsOnCompletion;
        private List<ITransferItem> items = new List<ITransferItem>();
        private bool disableStartSubsequent = false;
        /// <summary>
        /// updating controls automatic starts after status changes. It is separate from
        /// disableStartSubsequent, which is used only while aborting all items.
        /// </summary>
        private bool updating = false;

        /// <summary>
        /// Initializes transfer queue instance.
        /// </summary>
        /// <param name="cardinality">Specifies number of simultaneous trasfer items.</param>
        /// <param name="removeItemsOnCompletion">Specifies wheter items contained in this queue 
        /// should be removed when they are completed.</param>
        public TransferQueue(int cardinality, bool removeItemsOnCompletion)
        {
            this.cardinality = cardinality;
            this.removeItemsOnCompletion = removeItemsOnCompletion;
        }

        /// <summary>
        /// Collection containing items added to queue.
        /// </summary>
        public List<ITransferItem> Items
        {
            get
            {
                return items;
            }
        }

        /// <summary>
        /// Starts queue work i.e. starts item transfer.
        /// </summary>
        public void Start()
        {
            StartSubsequentItems();
        }

        /// <summary>
        /// Starts transfer of subsequent items i.e. starts transfer of items with
        /// <see cref="ITransferItem.Status"/> <see cref="TransferStatus.PENDING"/>.
        /// </summary>
        public void StartSubsequentItems()
        {
            // New items start only when nothing is active or preparing, so items start in batches
            // rather than topping up as each one finishes.
            if(disableStartSubsequent) return;

            int numberOfActiveItems = GetItemsWithStatus(new TransferStatus[] { TransferStatus.ACTIVE, TransferStatus.PREPARING }).Count;

            if (numberOfActiveItems == 0) // previous item done (no running items) 
            {
                TransferStarter transferStarter = new TransferStarter(cardinality);
                Traverse(transferStarter);
            }
        }

        /// <summary>
        /// Gets enumerator for iterating over item contained in this queue.
        /// </summary>
        /// <returns>items enumerator.</returns>
        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        /// <summary>
        /// Adds item to queue.
        /// </summary>
        /// <param name="item">Item to be added to queue.</param>
        public void Add(ITransferItem item)
        {
            System.Diagnostics.Debug.Assert(item != null);

            // The item added handler runs while the lock is held, so a handler that waits on
            // another thread touching this queue can deadlock.
            lock (items){
                items.Add(item);
                item.ItemStatusChanged += OnItemStatusChanged;
                if(itemAddedHandlers != null) itemAddedHandlers(item);
            }
        }

        /// <summary>
        /// Removes item from queue.
        /// </summary>
        /// <param name="item">Item to be removed from queue.</param>
        private void Remove(ITransferItem item)
        {
            int index;
            lock(items)
            {
                index = items.IndexOf(item);
                // Removing an item that is not in the queue does nothing and raises no event.
                if(index > -1){
                    items.Remove(item);
                    if (itemRemovedHandlers != null) itemRemovedHandlers(index, item);
                }
            }
        }

        /// <summary>
        /// Traverses over items contained in queue and let <paramref name="visitor"/> visit each one.
        /// </summary>
        /// <param name="visitor">visitor to vistit each item </param>
        public void Traverse(ITransferItemVisitor visitor)
        {
            System.Diagnostics.Debug.Assert(visitor != null);

            lock (items)
            {
                // An index loop under the lock; a visitor that adds items on the same thread makes
                // the count grow during the loop.
                for(int i = 0; i < items.Count; i++){
                    ITransferItem item = items[i];
                    item.Accept(visitor);
                }
            }
        }

        /// <summary>
        /// Aborts item transfer and removes it from queue.
        /// </summary>
        /// <param name="item">Item to be aborted and removed from queue</param>
        public void AbortAndRemove(ITransferItem item)
        {
            item.Abort();
            Remove(item);
        }

        /// <summary>
        /// Finds items contained in queue and specified by criteria.
        /// </summary>
        /// <param name="criteria">Criteria used for item selection.</param>
        /// <returns>List of items satisfying <paramref name="criteria"/>.</returns>
        public List<ITransferItem> FindItems(TransferItemSearchCriteria criteria)
        {
            System.Diagnostics.Debug.Assert(criteria != null);

            List<ITransferItem> items = new List<ITransferItem>();
            lock (this.items)
            {
                // Enumerates this queue while holding the items lock, which is safe because
                // Monitor locks can be taken again by the same thread.
                foreach (ITransferItem item in this)
                {
                    if (criteria.Matches(item)) items.Add(item);
                }
                return items;
            }
        }

        public IList<ITransferItem> GetItemsWithStatus(params TransferStatus[] statuses)
        {
            return GetItemsWithStatus((IList<TransferStatus>)statuses);
        }

        public IList<ITransferItem> GetItemsWithStatus(IList<TransferStatus> statuses)
        {
            TransferItemsRetriever retriever = new TransferItemsRetriever(statuses);
            Traverse(retriever);
            return retriever.Items.AsReadOnly();
        }

        /// <summary>
        /// Clears queue (removes all items).
        /// </summary>
        public void Clear()
        {
            lock (items)
            {
                // Always removes the first item until the list is empty; each item's transfer is
                // stopped before it is removed.
                while (items.Count > 0)
                {
                    ITransferItem item = items[0];
                    item.StopTransfer();
                    Remove(item);
                } 
            }
        }

        /// <summary>
        /// Gets or sets flag specifying wheter item contained in transfer queue 
        /// should be removed from the queue when completed.
        /// </summary>
        public bool RemoveItemsOnCompletion
        {
            get
            {
                return removeItemsOnCompletion;
            }
            set
            {
                removeItemsOnCompletion = value;
            }
        }

        public void AbortAll()
        {
            // Suppresses automatic starts while items are being aborted, so aborting one item does
            // not start the next pending one.
            disableStartSubsequent = true;
            foreach (ITransferItem item in this)
            {
                item.Abort();
            }
            disableStartSubsequent = false;
        }

        public void DisableSubsequentItemsStart()
        {
            updating = true;
        }

        public void EnableSubsequentItemsStart()
        {
            updating = false;
        }

        private void OnItemStatusChanged(int index, ITransferItem item, TransferStatus prevStatus)
        {
            // A completed item is removed without telling SubItemStatusChanged subscribers, so a
            // folder using this option never sees that completion.
            if (RemoveItemsOnCompletion && (item.Status == TransferStatus.COMPLETED))
            {
                Remove(item);
            }
            else
            {
                if (this.subItemStatusChangedHandlers != null) subItemStatusChangedHandlers.Invoke(index, item, prevStatus);
            }

            // Active or interrupted items do not trigger the next start; any other status change
            // tries to start more pending items.
            if (!updating && item.Status != TransferStatus.ACTIVE 
                && item.Status != TransferStatus.INTERRUPTED_ON_DISCONNECT)
                StartSubsequentItems();
        }

        public event TransferItemStatusChangedDelegate SubItemStatusChanged
        {
            add
            {
                subItemStatusChangedHandlers += value;
            }
            remove
            {
                subItemStatusChangedHandlers -= value;
            }
        }

        private event TransferItemStatusChangedDelegate subItemStatusChangedHandlers;

        public event TransferItemAddedDelegate ItemAdded
        {
            add
            {
                itemAddedHandlers += value;
            }
            remove
            {
                itemAddedHandlers -= value;
            }
        }

        private event TransferItemAddedDelegate itemAddedHandlers;

        public event TransferItemRemovedDelegate ItemRemoved
        {
            add
            {
                itemRemovedHandlers += value;
            }
            remove
            {
                itemRemovedHandlers -= value;
            }
        }

        private event TransferItemRemovedDelegate itemRemovedHandlers;

        public void AddItemsRange(IList<ITransferItem> itemsToAdd)
        {
            System.Diagnostics.Debug.Assert(itemsToAdd != null);

            
            // New items go right after the leading run of active or preparing items, ahead of
            // items still pending. For example, with statuses A, P, PENDING the index is 2.
            int index = FindInsertionIndex();

            for (int i = 0; i < itemsToAdd.Count;i++)
            {
                ITransferItem item = itemsToAdd[i];
                lock (items)
                {
                    // Only the insert is locked, so the index found earlier can go stale if
                    // another thread changes the list during the loop.
                    items.Insert(i + index, item);
                }
                item.ItemStatusChanged += OnItemStatusChanged;
                if (itemAddedHandlers != null) itemAddedHandlers(item);
            }
        }

        private int FindInsertionIndex()
        {
            int index = 0;
            foreach (ITransferItem item in items)
            {
                if (!HasActiveStatus(item)) break;
                index++;
            }
            return index;
        }

        private static bool HasActiveStatus(ITransferItem xItem)
        {
            return
                xItem.Status == TransferStatus.ACTIVE ||
                xItem.Status == TransferStatus.PREPARING;
        }
    }
}
