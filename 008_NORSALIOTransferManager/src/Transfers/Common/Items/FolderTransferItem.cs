/*
 * Holds a folder's child items in its own inner TransferQueue and forwards adding, traversal,
 * clearing and start control to that queue. It listens to each child's progress, size and
 * interruption events and adds them into its own processed size, Size and stop point. When the
 * inner queue reports a child's status change, the folder works out its own Status and then passes
 * the change on to its SubItemStatusChanged subscribers. That Status is completed or completed
 * with errors once no child is active, preparing or interrupted, interrupted while any child is
 * interrupted on disconnect, or otherwise the status of a child leaving the interrupted state.
 * CountSize rebuilds Size from the children, recursing into subfolders.
 */
using System.Collections;
using System.Collections.Generic;

using NORSALIO.TransferManager.Transfers.Common.Queue;
using log4net;

namespace NORSALIO.TransferManager.Transfers.Common.Items
{
    /// <summary>
    /// Represents an item containing other items e.g. a folder with files and subfolders.
    /// </summary>
    public class FolderTransferItem : BaseTransferItem, IFolderTransferItem
    {
        private static ILog log = LogManager.GetLogger(typeof(FolderTransferItem));
        
        /// <summary>
        /// Inner queue that owns the children; its item list is returned directly by Items.
        /// </summary>
        private IMainTransferQueue itemsQueue;
        private int folderType;
        private WS.NORSALIOFolderData folderData;
        /// <summary>
        /// Statuses that count as a failed child, used both to choose COMPLETED_WITH_ERRORS and by
        /// IsAbortedItem.
        /// </summary>
        private static TransferStatus[] ERROR_STATUSES = new TransferStatus[]  
        { 
            TransferStatus.ABORTED_BY_USER, 
            TransferStatus.ABORTED_ON_ERROR, 
            TransferStatus.COMPLETED_WITH_ERRORS
        };

        /// <summary>
        /// Initializes item.
        /// </summary>
        /// <param name="queue">queue the item belongs to.</param>
        /// <param name="server">item upload/download target.</param>
        /// <param name="strategy">strategy for doing job assigned to the item.</param>
        public FolderTransferItem(ITransferQueue queue, WS.IServerKey server, IItemTransferStrategy strategy)
            : base(queue, server, strategy)
        {
            // Passes 1 as the cardinality and keeps completed children in the list, so finished
            // items are still seen by the GetItemsWithStatus checks below.
            itemsQueue = new TransferQueue(1, false);
            // Sets the queue's updating flag so a child's status change does not start the next
            // child by itself; children start only through StartSubsequentItems or after
            // EnableSubsequentItemsStart.
            itemsQueue.DisableSubsequentItemsStart();
            itemsQueue.SubItemStatusChanged += new TransferItemStatusChangedDelegate(OnSubItemStatusChanged);
        }

        /// <summary>
        /// Let's the <paramref name="visitor"/> visit this item. 
        /// </summary>
        /// <param name="visitor">visitor to be let in.</param>
        public override void Accept(ITransferItemVisitor visitor)
        {
            visitor.VisitFolderTransferItem(this);
        }

        /// <summary>
        /// Items contained in this item.
        /// </summary>
        public List<ITransferItem> Items
        {
            get
            {
                return itemsQueue.Items;
            }
        }

        public void StartSubsequentItems()
        {
            itemsQueue.StartSubsequentItems();
        }
	

        /// <summary>
        /// Gets enumerator for iterating over items contained in this item.
        /// </summary>
        /// <returns>items enumerator.</returns>
        public IEnumerator GetEnumerator()
        {
            return itemsQueue.GetEnumerator();
        }

        /// <summary>
        /// Adds item to folder.
        /// </summary>
        /// <param name="item"> item to be added to folder.</param>
        public void Add(ITransferItem item)
        {
            itemsQueue.Add(item);
            // The child is already in the queue when these handlers are attached.
            item.NextDataPortion +=new TransferItemOperationDelegate(OnSubitemNextDataPortion);
            item.ItemSizeChanged +=new ItemSizeChangedDelegate(OnItemSizeChanged);
            item.ItemInterrupted += new ItemInterrupted(OnItemInterrupted);
        }

        void OnItemInterrupted(ITransferItem item)
        {
            // The folder takes the stop point of whichever child reported an interruption last.
            transferStoppedAt = item.TransferStoppedAt;
        }

        void OnItemSizeChanged(ITransferItem item, long increase)
        {
            // The increase is a delta, so a child growing from 40 to 100 adds 60 to the folder's
            // Size.
            Size += increase;
        }

        void OnSubitemNextDataPortion(int index, ITransferItem item, long diff, int transferCompleteness)
        {
            // Example: processedSize 300, diff 200, Size 1000 gives 500, and 100*500/1000 gives 50
            // percent.
            long newProcessedSize = processedSize + diff;
            int finish = (int)((((double)(100 * newProcessedSize)) / (double)Size));
            SetTransferInfo(newProcessedSize, finish); 
        }


        /// <summary>
        /// Traverses through all items located in this item and let's the <paramref name="visitor"/> visit each one.
        /// </summary>
        /// <param name="visitor">Visitor to be let in.</param>
        public void Traverse(ITransferItemVisitor visitor)
        {
            itemsQueue.Traverse(visitor);
        }

        /// <summary>
        /// Clears underlying collection of items.
        /// </summary>
        public void Clear()
        {
            itemsQueue.Clear();
        }        

        /// <summary>
        /// Gets or sets flag specifying wheter item in underlying queue 
        /// should be removed from the queue if they are completed.
        /// </summary>
        public bool RemoveItemsOnCompletion
        {
            get
            {
                return itemsQueue.RemoveItemsOnCompletion;
            }
            set
            {
                itemsQueue.RemoveItemsOnCompletion = value;
            }
        }

        public void DisableSubsequentItemsStart()
        {
            itemsQueue.DisableSubsequentItemsStart();
        }

        public void EnableSubsequentItemsStart()
        {
            itemsQueue.EnableSubsequentItemsStart();
        }

        void OnSubItemStatusChanged(int index, ITransferItem item, TransferStatus prevStatus)
        {
            // Only ACTIVE, PREPARING and INTERRUPTED_ON_DISCONNECT children count as work left;
            // any other status, including an empty queue, ends in this branch.
            if (!QueueHasSomethingToProcess())
            {
                log.Debug("Processing next item");

                // A single child that was aborted by the user, aborted on error or completed with
                // errors marks the whole folder COMPLETED_WITH_ERRORS.
                IList<ITransferItem> itemsWithErrors = itemsQueue.GetItemsWithStatus(ERROR_STATUSES);
                if (itemsWithErrors.Count > 0)
                {
                    log.Debug("Completed with errors");
                    Status = TransferStatus.COMPLETED_WITH_ERRORS;
                }
                else // succeed
                {
                    log.Debug("Completed");
                    Status = TransferStatus.COMPLETED;
                }
            }
            else if (QueueHasInterruptedItems())
            {
                log.Debug("QueueHasInterruptedItems");

                // Assigns only when the status differs, so more changes from interrupted children
                // do not set it again.
                if (Status != TransferStatus.INTERRUPTED_ON_DISCONNECT)
                {
                    log.Debug("Setting interrupted status");
                    Status = TransferStatus.INTERRUPTED_ON_DISCONNECT;
                }
            }
            else if (IsStatusChangedFromInterrupted(item, prevStatus))
            {
                log.Debug("IsStatusChangedFromInterrupted");

                // A child leaving the interrupted state passes its status to the folder unless
                // that status is an error status. The exception is a sole child: if it was the
                // only child and was aborted, its status is still copied. Example: with two
                // children, one resuming to ACTIVE makes the folder ACTIVE, but one going to
                // ABORTED_ON_ERROR leaves the folder unchanged.
                if (IsLastItemAborted(item) || !IsAbortedItem(item))
                {
                    log.Debug("Setting status:" + item.Status);

                    Status = item.Status;
                }
            }

            // Raised after any branch, or none, so subscribers see every child change.
            if (subItemStatusChangedHandlers != null) subItemStatusChangedHandlers(index,item,prevStatus);
        }

        private bool IsLastItemAborted(ITransferItem item)
        {
            // True when the queue holds exactly one child and the given item has an error status.
            return (itemsQueue.Items.Count == 1) && (IsAbortedItem(item));
        }

        private bool QueueHasSomethingToProcess()
        {
            IList<ITransferItem> itemsToProcess = itemsQueue.GetItemsWithStatus(new TransferStatus[] {
                TransferStatus.ACTIVE,
                TransferStatus.PREPARING,
                TransferStatus.INTERRUPTED_ON_DISCONNECT });

            return itemsToProcess.Count != 0;
        }

        private bool QueueHasInterruptedItems()
        {
            IList<ITransferItem> interruptedItems = itemsQueue.GetItemsWithStatus(new TransferStatus[] { TransferStatus.INTERRUPTED_ON_DISCONNECT });
            return interruptedItems.Count > 0;
        }

        private static bool IsStatusChangedFromInterrupted(ITransferItem item, TransferStatus prevStatus)
        {
            return prevStatus == TransferStatus.INTERRUPTED_ON_DISCONNECT
                   && item.Status != TransferStatus.INTERRUPTED_ON_DISCONNECT;
        }

        /// <summary>
        /// Tests membership in ERROR_STATUSES, so COMPLETED_WITH_ERRORS also counts as aborted
        /// here.
        /// </summary>
        private bool IsAbortedItem(ITransferItem item)
        {
            foreach (TransferStatus status in ERROR_STATUSES)
            {
                if (item.Status == status)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Public accessors that add and remove handlers on the private event raised in
        /// OnSubItemStatusChanged.
        /// </summary>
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


        /// <summary>
        /// Counts items contained in item (directly or indirectly).
        /// </summary>
        public void CountSize()
        {
            // Resets and sums the children, and each subfolder recounts first. Example: a file of
            // 10 plus a subfolder holding 5 and 7 gives 12 for the subfolder and 22 here.
            Size = 0;
            
            // A single recognizer serves the whole loop because each visit overwrites its flag.
            TransferItemTypeRecognizer recognizer = new TransferItemTypeRecognizer();
            foreach (ITransferItem item in itemsQueue)
            {
                if (recognizer.IsFolder(item))
                {
                    (item as IFolderTransferItem).CountSize();
                }
                
                Size += item.Size;
            }
        }

        public WS.NORSALIOFolderData FolderData
        {
            get
            {
                return folderData;
            }
            set
            {
                folderData = value;
            }
        }

        public int FolderType
        {
            get
            {
                return folderType;
            }
            set
            {
                folderType = value;
            }
        }	
    }
}
