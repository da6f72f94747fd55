/*
 * Defines the phased life cycle that the file and folder strategies share: setup, pre-check,
 * transfer and post-check. Each protected phase method writes its phase into the item's
 * MinorStatus before calling the subclass hook. MinorStatus therefore records the last phase
 * entered, and Resume uses that value to continue from that point. The control operations are left
 * abstract.
 */
using System;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Upload;
using NORSALIO.WS;
using log4net;
using System.Diagnostics;

namespace NORSALIO.TransferManager.Transfers.Common.Items
{
    public abstract class BaseTransferStrategy: IItemTransferStrategy
    {
        private static ILog log = LogManager.GetLogger(typeof(BaseTransferStrategy)); 

        #region Members

        protected ITransferErrorHandler errorHandler;
        /// <summary>
        /// The item this strategy is currently driving; subclasses set it when work on an item
        /// begins, and their event handlers read it.
        /// </summary>
        protected IModifiableTransferItem transferItem;
        protected ITransferUtils transferUtils;

        #endregion

        protected abstract void DoSetupTransfer(IModifiableTransferItem item);
        protected abstract void DoPreCheck(IModifiableTransferItem item);
        protected abstract void DoPostCheck(IModifiableTransferItem item);
        protected abstract void DoTransfer(IModifiableTransferItem item);

        #region Constructor

        public BaseTransferStrategy(ITransferErrorHandler errorHandler,
            ITransferUtils transferUtils)
        {
            this.errorHandler = errorHandler;
            this.transferUtils = transferUtils;
        }

        #endregion

        #region IItemTransferStrategy Members

        public abstract void Start(IModifiableTransferItem item);

        public abstract void Abort(IModifiableTransferItem item);

        public abstract void AbortOnError(IModifiableTransferItem item, string description);

        public abstract void Prepare(IModifiableTransferItem item);

        public abstract void Restart(IModifiableTransferItem item);

        #endregion
        
        public abstract void OnCreate(IModifiableTransferItem item);

        /// <summary>
        /// Performs transfer-related pre-check
        /// </summary>
        /// <param name="item"></param>
        protected void PreCheck(IModifiableTransferItem item)
        {
            // Debug.Assert runs only in debug builds; INTERRUPTED_ON_DISCONNECT is accepted here
            // in addition to ACTIVE.
            Debug.Assert(item.Status == TransferStatus.ACTIVE
                || item.Status == TransferStatus.INTERRUPTED_ON_DISCONNECT);
 	        
            item.MinorStatus = MinorTransferStatus.PRE_CHECK;
            DoPreCheck(item);
        }

        /// <summary>
        /// Performs specific server-based transfer-related setup
        /// </summary>
        /// <param name="item"></param>
        protected void SetupTransfer(IModifiableTransferItem item)
        {
            Debug.Assert(item.Status == TransferStatus.ACTIVE);

            item.MinorStatus = MinorTransferStatus.SETUP;
            DoSetupTransfer(item);
        }

        /// <summary>
        /// Performs transfer-related post-check
        /// </summary>
        /// <param name="item"></param>
        protected void PostCheck(IModifiableTransferItem item)
        {
            // If DoPostCheck throws, MinorStatus stays POST_CHECK and the status is not changed,
            // so a later Resume runs the post-check again.
            item.MinorStatus = MinorTransferStatus.POST_CHECK;
            DoPostCheck(item);
            item.MinorStatus = MinorTransferStatus.NONE;
            // Completion is set here after the hook returns, so subclass hooks do not need to set
            // it.
            item.Status = TransferStatus.COMPLETED;
        }

        protected void Transfer(IModifiableTransferItem item)
        {
            item.MinorStatus = MinorTransferStatus.TRANSFER;
            DoTransfer(item);
        }

        public void Resume(IModifiableTransferItem item)
        {
            log.Debug("Resuming item " + item.Name + " item minor status is " + item.MinorStatus);
            try
            {
                // Example: an item stopped mid-transfer has MinorStatus TRANSFER, so only Transfer
                // runs again. NONE or SETUP restart the item from scratch, PRE_CHECK repeats the
                // check before transferring, and any other value does nothing.
                switch (item.MinorStatus)
                {
                    case MinorTransferStatus.NONE:
                    case MinorTransferStatus.SETUP:
                        Restart(item);
                        break;
                    case MinorTransferStatus.PRE_CHECK:
                        PreCheck(item);
                        Transfer(item);
                        break;
                    case MinorTransferStatus.TRANSFER:
                        Transfer(item);
                        break;
                    case MinorTransferStatus.POST_CHECK:
                        PostCheck(item);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                errorHandler.HandleException(e, item);
            }
        }

        public abstract void StopTransfer(IModifiableTransferItem item);
    }
}
