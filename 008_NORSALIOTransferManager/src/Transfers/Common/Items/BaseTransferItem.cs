/*
 * Holds the state of one queued transfer item and forwards every control call to its strategy. The
 * setters for Size and Status, and the progress method, raise events for observers. Each lookup of
 * the item's position in the owning queue is done again on every event, and the event is skipped
 * when the item is not in the queue. Stop times are tracked here, with DateTime.MinValue in
 * transferStoppedAt meaning the item is not stopped. Equality is per instance, based on a counter
 * value taken at construction.
 */
using System;
using NORSALIO.WS;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Common.Queue;
using NORSALIO.Common.Utils;

namespace NORSALIO.TransferManager.Transfers.Common.Items
{
    public abstract class BaseTransferItem : IModifiableTransferItem
    {
        #region Fields

        /// <summary>
        /// Shared by all instances; each constructor takes its current value and then increments
        /// it, so items receive increasing uniqueId values.
        /// </summary>
        private static int nextId = 0;
        private int uniqueId = 0;

        private long size;
        private int id;
        private DateTime dateAdded;
        private string name;
        private string destPath;
        private string errorDesc;
        private bool completed;
        private IServerKey server;
        private bool started;
        private string localPath;
        private DateTime timeStarted;
        private int destinationFolderId;
        private TransferStatus status;
        private MinorTransferStatus minorStatus = MinorTransferStatus.NONE;
        private ITransferQueue queue;
        private IFolderTransferItem parent;
        private IItemTransferStrategy strategy;
        /// <summary>
        /// The last percentage passed to SetTransferInfo, stored as given.
        /// </summary>
        protected int transferPercentage;
        /// <summary>
        /// Bytes done so far; SetTransferInfo only stores a byte count that is not above size at
        /// that moment.
        /// </summary>
        protected long processedSize;
        /// <summary>
        /// MinValue means the item is running or has not been stopped; the stop and abort calls set
        /// it to the current time.
        /// </summary>
        protected DateTime transferStoppedAt = DateTime.MinValue;
        private int parentFolderId;

        #endregion

        #region C-tor and accessors

        public BaseTransferItem(ITransferQueue queue, IServerKey server, IItemTransferStrategy strategy)
        {
            uniqueId = nextId;
            nextId++;
            this.server = server;
            this.queue = queue;
            this.strategy = strategy;
            status = TransferStatus.PENDING;
            // Runs inside the base constructor, before any derived constructor body, so OnCreate
            // sees only queue, server and strategy; the strategies shown use it to set DateAdded.
            // Status is assigned through the field, so no change event is raised.
            strategy.OnCreate(this);
        }
        
        public MinorTransferStatus MinorStatus
        {
            get { return minorStatus; }
            set { minorStatus = value; }
        }

        public virtual long Size
        {
            get { return size; }
            set
            {
                // Reports the difference rather than the new size: going from 100 to 150 raises
                // ItemSizeChanged with 50, and setting 150 again raises nothing.
                long delta = value - size;
                size = value;
                if (delta != 0 && ItemSizeChanged != null)
                    ItemSizeChanged(this, delta);
            }
        }

        public DateTime TimeStarted
        {
            get { return timeStarted; }
            set { timeStarted = value; }
        }

        #endregion

        #region Transfer progress-related members

        /// <summary>
        /// The lock covers the comparison and the updates, and TransferProgress subscribers run
        /// while it is held. TransferProgress fires only when the byte count grows. Example with
        /// size 1000 and 400 processed: a call with 600 fires progress, gives delta 200 and stores
        /// 600. A call with 1200 then fires progress and gives delta 600 but keeps 600 stored. A
        /// reset to 0 gives delta -600 and fires nothing.
        /// </summary>
        public void SetTransferInfo(long bytesTransfered, int transferCompleteness)
        {
            Int64 delta;
            int index;
            lock (this)
            {
                if (processedSize < bytesTransfered)
                {
                    FireTransferProgress();
                }
                transferPercentage = transferCompleteness;
                delta = bytesTransfered - processedSize;
                processedSize = bytesTransfered > size ? processedSize : bytesTransfered;
            }
            // NextDataPortion is raised after the lock is released, with the item's queue index,
            // and only when the item is found in the queue.
            if(NextDataPortion != null)
            {
                index = queue.Items.IndexOf(this);
                if (index > -1)
                {
                    NextDataPortion(index, this, delta, transferCompleteness);
                }
            }
        }

        public long ProcessedSize
        {
            get {return processedSize;}
        }

        public virtual int TransferPercentage
        {
            get
            {
                return transferPercentage;
            }
        }
        public event NoArgsAction TransferProgress;
        public event ItemInterrupted ItemInterrupted;

        public void FireTransferProgress()
        {
            if (TransferProgress != null)
            {
                TransferProgress();
            }
        }

        #endregion

        #region ITransferItem Members

        public DateTime DateAdded
        {
            get { return dateAdded; }
            set { dateAdded = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string DestinationPath
        {
            get { return destPath; }
            set { destPath = value; }
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public string ErrorDescription
        {
            get { return errorDesc; }
            set { errorDesc = value; }
        }

        public bool Completed
        {
            get { return completed; }
            set { completed = value; }

        }

        public bool Started
        {
            get { return started; }
            set { started = value; }
        }

        public IServerKey Server
        {
            get { return server; }
            set { server = value; }
        }

        public string LocalPath
        {
            get { return localPath; }
            set { localPath = value; }
        }

        public int DestinationFolderId
        {
            get { return destinationFolderId; }
            set { destinationFolderId = value; }
        }

        public TransferStatus Status
        {
            get { return status; }
            set 
            { 
                // Assigning the same status raises nothing. A change raises ItemStatusChanged with
                // the old status, but only for an item found in the queue.
                bool hasChanged = status != value;
                TransferStatus oldStatus = status;
                status = value; 
                if(ItemStatusChanged != null && hasChanged)
                {
                    int index = queue.Items.IndexOf(this);
                    if(index > -1)
                        ItemStatusChanged(index, this, oldStatus);
                }
            }
        }

        public void StopTransfer()
        {
            // The stop time is recorded before the strategy runs, and ItemInterrupted is raised
            // after it returns. Abort and AbortOnError also record the time but raise no
            // ItemInterrupted.
            transferStoppedAt = DateTime.Now;
            strategy.StopTransfer(this);
            if (ItemInterrupted != null)
                ItemInterrupted(this);
        }

        public void Start()
        {
            transferStoppedAt = DateTime.MinValue;
            strategy.Start(this);
        }

        public void Abort()
        {
            transferStoppedAt = DateTime.Now;
            strategy.Abort(this);
        }

        public void AbortOnError(string description)
        {
            transferStoppedAt = DateTime.Now;
            strategy.AbortOnError(this, description);
        }

        public void Prepare()
        {
            strategy.Prepare(this);
        }

        public void Restart()
        {
            transferStoppedAt = DateTime.MinValue;
            // A restart sets SkipPermissionChecks back to false before the strategy runs.
            SkipPermissionChecks = false;
            strategy.Restart(this);
        }

        public void Resume()
        {
            // Going through the property raises ItemStatusChanged. The item is ACTIVE before the
            // strategy's Resume runs, as the pre-check assertion in BaseTransferStrategy expects.
            if(status != TransferStatus.ACTIVE)
                Status = TransferStatus.ACTIVE;
            
            transferStoppedAt = DateTime.MinValue;
            strategy.Resume(this);
        }

        public abstract void Accept(ITransferItemVisitor visitor);

        #endregion

        public override bool Equals(object obj)
        {
            if (obj != null)
            {
                // Items of different runtime types are never equal. Items of the same type are
                // equal only when they share uniqueId, so two items with the same Id are still
                // distinct.
                if (!this.GetType().Equals(obj.GetType()))
                {
                    return false;
                }
                BaseTransferItem item = (BaseTransferItem)obj;
                return uniqueId == item.uniqueId;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Matches Equals, which compares the same uniqueId.
            return uniqueId;
        }

        public event TransferItemStatusChangedDelegate ItemStatusChanged;
        public IFolderTransferItem Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
            }
        }

        public event TransferItemOperationDelegate NextDataPortion;
        public event ItemSizeChangedDelegate ItemSizeChanged;

        public int ParentFolderId
        {
            get
            {
                return parentFolderId;
            }
            set
            {
                parentFolderId = value;
            }
        }

        public string RemotePath { get; set; }
        public bool SkipPermissionChecks { get; set; }

        public DateTime TransferStoppedAt
        {
            get { return transferStoppedAt; }
        }
    }
}
