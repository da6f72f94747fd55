/*
 * Drives one file's transfer through a transfer service obtained from a factory, built on the
 * phase methods of BaseTransferStrategy. Start marks the item ACTIVE, stores it in transferItem
 * and runs setup, pre-check and Transfer. DoTransfer then creates the service, attaches three
 * handlers and starts it with the item's size. Completion, error and progress arrive later through
 * those handlers, which act on the transferItem field rather than on an argument, and which detach
 * themselves before finishing. Abort, StopTransfer, AbortOnError and Restart all go through
 * PerformAbort, and each public operation passes its exceptions to errorHandler instead of
 * throwing.
 */
using System;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Upload;
using NORSALIO.WS;
using log4net;
using System.Diagnostics;

namespace NORSALIO.TransferManager.Transfers.Common.Items
{
    public abstract class BaseFileTransferStrategy: BaseTransferStrategy
    {
        private static ILog log = LogManager.GetLogger(typeof(BaseFileTransferStrategy));

        #region Members

        /// <summary>
        /// Kept for DoTransfer, which asks the subclass for a new service on every transfer
        /// attempt.
        /// </summary>
        protected ITransferServiceFactory transferServiceFactory;
        /// <summary>
        /// The service of the current attempt; set in DoTransfer and cleared by PerformAbort only
        /// when it was still running.
        /// </summary>
        protected ITransferService service;
        #endregion

        protected abstract ITransferService GetTransferService(ITransferServiceFactory factory, ITransferItem item);

        #region Constructor

        public BaseFileTransferStrategy(ITransferServiceFactory transferServiceFactory, 
            ITransferErrorHandler errorHandler,
            ITransferUtils transferUtils)
            : base(errorHandler, transferUtils)
        {
            this.transferServiceFactory = transferServiceFactory;
        }

        #endregion

        #region Item Control Events

        /// <summary>
        /// Handler for the service's progress event, which gives percent first and bytes second;
        /// SetTransferInfo takes bytes first, so the argument order is reversed in the call.
        /// </summary>
        protected virtual void OnTransferProgress(int percentsTransfered, long bytesTransfered)
        {
            transferItem.SetTransferInfo(bytesTransfered, percentsTransfered);
        }

        /// <summary>
        /// Stops the service only while it reports InProgress. Handlers are detached before Stop,
        /// so nothing Stop raises reaches this strategy, and the field is then cleared. A service
        /// that has already finished stays in the field untouched.
        /// </summary>
        protected virtual void PerformAbort()
        {
            if (service != null)
            {
                if (service.InProgress)
                {
                    UnsubscribeFromService();
                    service.Stop();
                    service = null;
                }
            }
        }

        /// <summary>
        /// Reached when the service reports failure. Handlers are detached first, so no later
        /// completion or progress from the same service is handled, and then the exception goes to
        /// errorHandler with the current item.
        /// </summary>
        protected virtual void OnTransferError(Exception ex)
        {
            Debug.Assert(transferItem != null); 
            log.Debug("Transfer of item " + transferItem.Name +
                " is completed with errors");
            UnsubscribeFromService();
            Debug.Assert(errorHandler != null);
            errorHandler.HandleException(ex, transferItem);
        }

        /// <summary>
        /// Success path: PostCheck runs the subclass post-check and marks the item COMPLETED. If
        /// the check throws, the item is not completed and the exception goes to errorHandler.
        /// </summary>
        protected virtual void OnTransferComplete()
        {
            try
            {
                UnsubscribeFromService();
                log.Debug("Transfer of item " + transferItem.Name +
                    " is completed succesfully");
                PostCheck(transferItem);
                transferItem.Status = TransferStatus.COMPLETED;
            }
            catch (Exception e)
            {
                errorHandler.HandleException(e, transferItem);
            }
        }

        #endregion
        
        #region IItemTransferStrategy Members

        /// <summary>
        /// Changes the item status and initializes the transfer process
        /// </summary>
        /// <param name="item"></param>
        public override void Start(IModifiableTransferItem item)
        {
            // Order matters: status is set to ACTIVE first because SetupTransfer and PreCheck
            // assert an ACTIVE status in debug builds. transferItem is set before the phases run
            // because the service handlers wired later in DoTransfer read it.
            try
            {
                item.Status = TransferStatus.ACTIVE;
                item.SetTransferInfo(0, 0);
                transferItem = item;
                SetupTransfer(item);
                PreCheck(item);
                Transfer(item);
            }
            catch (Exception e)
            {
                errorHandler.HandleException(e, item);
            }
        }

        /// <summary>
        /// Does nothing when no service exists. Removing a handler that is not attached has no
        /// effect in C#, so this can run more than once per attempt.
        /// </summary>
        private void UnsubscribeFromService()
        {
            if (service != null)
            {
                service.OperationComplete -= OnTransferComplete;
                service.OperationError -= OnTransferError;
                service.OperationProgress -= OnTransferProgress;
            }
        }

        #endregion

        #region BaseTransferStrategy Members

        /// <summary>
        /// Each call builds a new service from the factory, so resuming in the TRANSFER phase also
        /// gets a fresh one. The item's counters are zeroed again before service.Start receives the
        /// item's full size.
        /// </summary>
        protected override void DoTransfer(IModifiableTransferItem item)
        {
            service = GetTransferService(transferServiceFactory, item);
            service.OperationComplete += OnTransferComplete;
            service.OperationError += OnTransferError;
            service.OperationProgress += OnTransferProgress;
            item.TimeStarted = DateTime.Now;
            item.SetTransferInfo(0, 0);
            service.Start(item.Size); 
        }

        public override void Abort(IModifiableTransferItem item)
        {
            try
            {
                // Items that already finished or failed keep their status; a COMPLETED item, for
                // example, stays COMPLETED and no service is touched.
                if (item.Status != TransferStatus.COMPLETED &&
                    item.Status != TransferStatus.ABORTED_ON_ERROR)
                {
                    PerformAbort();
                    item.Status = TransferStatus.ABORTED_BY_USER;
                }
            }
            catch (Exception e)
            {
                errorHandler.HandleException(e, item);
            }
        }

        /// <summary>
        /// Performs cleanup to stop ongoing transfers of the item
        /// </summary>
        /// <param name="item"></param>
        public override void StopTransfer(IModifiableTransferItem item)
        {
            try
            {
                // Unlike Abort, this checks no status and leaves the item's status unchanged.
                PerformAbort();
            }
            catch (Exception e)
            {
                errorHandler.HandleException(e, item);
            }
        }

        /// <summary>
        /// Abort invoked by exception
        /// </summary>
        /// <param name="item"></param>
        /// <param name="description"></param>
        public override void AbortOnError(IModifiableTransferItem item, string description)
        {
            try
            {
                log.Debug("Aborting item " + item.Name);
                PerformAbort();
                item.ErrorDescription = description;
                item.Status = TransferStatus.ABORTED_ON_ERROR;
                
            }
            catch (Exception e)
            {
                errorHandler.HandleException(e, item);
            }
            // Logged outside the try, so it is written even when aborting raised an exception.
            log.Debug("Aborting of item " + item.Name + " completed");
        }

        public override void Prepare(IModifiableTransferItem item)
        {
            try
            {
                // Calls the subclass setup hook directly rather than through SetupTransfer, so
                // MinorStatus is not set to SETUP and the ACTIVE assertion is skipped.
                DoSetupTransfer(item);
            }
            catch (Exception e)
            {
                errorHandler.HandleException(e, item);
            }
        }

        public override void Restart(IModifiableTransferItem item)
        {
            try
            {
                // Any running service is stopped first, so Start can build a new one in
                // DoTransfer.
                PerformAbort();
                Start(item);
            }
            catch (Exception e)
            {
                errorHandler.HandleException(e, item);
            }
        }

        #endregion

        public override void OnCreate(IModifiableTransferItem item)
        {
            // Called from BaseTransferItem's constructor, so the timestamp marks when the item was
            // created.
            item.DateAdded = DateTime.Now;
        }
    }
}
