/*
 * Runs a folder transfer as a tree of child items. A directory reader fills that tree, and a
 * directory structure creator runs before any child is started. Prepare and Restart clear the
 * folder and, for a root item only, start the reader, whose completion sets the item PENDING.
 * Start on a root item runs the creator, whose completion fetches folder data and, if the item is
 * still ACTIVE, runs pre-check and Transfer. Nested folders skip both services and move on at
 * once. DoTransfer counts file items and either lets the folder start its children or marks it
 * COMPLETED. Reader and creator are shared fields, stopped together by StopThreadedServices. Their
 * results come back through event handlers that read the transferItem field.
 */
using System;
using NORSALIO.WS;
using NORSALIO.TransferManager.Transfers.Common.DirectoryServices;
using System.IO;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Upload;
using NORSALIO.TransferManager.Transfers.Common.Queue;
using log4net;
using System.ComponentModel;
using NORSALIO.Common.Utils;
using NORSALIO.Common;
using System.Diagnostics;

namespace NORSALIO.TransferManager.Transfers.Common.Items
{
    public abstract class BaseFolderTransferStrategy : BaseTransferStrategy, IItemTransferStrategy
    {
        private static ILog log = LogManager.GetLogger(typeof(BaseFolderTransferStrategy));

        #region Members

        /// <summary>
        /// Set by DoSetupTransfer only for a root item; StopDirCreating checks it for null because
        /// it stays unset until a root Start.
        /// </summary>
        private IDirectoryStructureCreator directoryStructureCreator;

        /// <summary>
        /// Replaced on each root ReadDirectoryStructure, after the previous reader has been
        /// stopped.
        /// </summary>
        private IDirectoryReader directoryReader;
        /// <summary>
        /// Handed unchanged, together with userMessage, to the subclass factories that build the
        /// reader and the creator.
        /// </summary>
        private readonly ISynchronizeInvoke invoker;
        private readonly IUserMessage userMessage;

        #endregion

        #region Constructor

        public BaseFolderTransferStrategy(ITransferErrorHandler errorHandler,
            ITransferUtils transferUtils, ISynchronizeInvoke invoker, IUserMessage userMessage) :
            base(errorHandler, transferUtils)
        {
            this.invoker = invoker;
            this.userMessage = userMessage;
        }

        #endregion

        #region IItemTransferStrategy Members

        /// <summary>
        /// Unlike the file strategy, Start stops after setup. Pre-check and Transfer run later from
        /// the creator's completion for a root item, or directly from DoSetupTransfer for a nested
        /// one.
        /// </summary>
        public override void Start(IModifiableTransferItem item)
        {
            try
            {
                item.Status = TransferStatus.ACTIVE;
                item.SetTransferInfo(0, 0);
                transferItem = item;
                SetupTransfer(item);
            }
            catch (Exception e)
            {
                errorHandler.HandleException(e, item);
            }
        }

        public override void StopTransfer(IModifiableTransferItem item)
        {
            try
            {
                StopTransferOperation(item, false);
            }
            catch (Exception e)
            {
                errorHandler.HandleException(e, item);
            }
        }

        public override void Abort(IModifiableTransferItem item)
        {
            try
            {
                StopTransferOperation(item, true);
                // Set unconditionally, even for a folder that was COMPLETED, whereas the file
                // strategy leaves finished items alone.
                item.Status = TransferStatus.ABORTED_BY_USER;
            }
            catch (Exception e)
            {
                errorHandler.HandleException(e, item);
            }
        }

        /// <summary>
        /// The cast throws for an item that is not an IFolderTransferItem, and the callers' catch
        /// blocks pass that exception to errorHandler. Background services are stopped before any
        /// child, and the loop over children runs with subsequent-item starts disabled. Only the
        /// direct children in Items receive Abort or StopTransfer.
        /// </summary>
        private void StopTransferOperation(IModifiableTransferItem item, bool abort)
        {
            IFolderTransferItem folderItem = (IFolderTransferItem)item;

            StopThreadedServices();

            folderItem.DisableSubsequentItemsStart();

            foreach (ITransferItem childItem in folderItem.Items)
            {
                if (abort)
                {
                    childItem.Abort();
                }
                else
                {
                    childItem.StopTransfer();
                }
            }

            folderItem.EnableSubsequentItemsStart();
        }

        public override void AbortOnError(IModifiableTransferItem item, string description)
        {
            try
            {
                log.Debug("Aborting item " + item.Name);
                IFolderTransferItem folderItem = (IFolderTransferItem)item;

                StopThreadedServices();

                // Unlike Abort, the whole tree is handled by giving a TransferAborter visitor,
                // which carries the description, to Traverse instead of looping over direct
                // children.
                TransferAborter visitor = new TransferAborter(description);
                folderItem.DisableSubsequentItemsStart();
                folderItem.Traverse(visitor);
                folderItem.EnableSubsequentItemsStart();

                item.ErrorDescription = description;
                item.Status = TransferStatus.ABORTED_ON_ERROR;
            }
            catch (Exception e)
            {
                errorHandler.HandleException(e, item);
            }
            // Logged outside the try, so it appears even when the abort threw.
            log.Debug("Aborting of item " + item.Name + " completed");
        }

        public override void Prepare(IModifiableTransferItem item)
        {
            try
            {
                IFolderTransferItem folderItem = (IFolderTransferItem)item;
                // Children from an earlier read are removed before the reader fills the folder
                // again.
                folderItem.Clear();
                item.Status = TransferStatus.PREPARING;
                // Subclass preparation runs after the status becomes PREPARING and before the
                // reader starts, so it works on an emptied folder.
                DoPrepare(item);
                ReadDirectoryStructure(item, OnDirectoryReaderCompleted);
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
                // Stored first, so the reader handlers report against this item even if another
                // item was stored before.
                transferItem = item;

                IFolderTransferItem folderItem = (IFolderTransferItem)item;
                // Children are cleared with subsequent-item starts disabled, and background
                // services are stopped only after that. The item then goes through the same
                // PREPARING and read steps as Prepare, and reaches PENDING rather than ACTIVE once
                // the reader completes.
                folderItem.DisableSubsequentItemsStart();
                folderItem.Clear();
                folderItem.EnableSubsequentItemsStart();

                StopThreadedServices();

                DoPrepare(item);

                item.Status = TransferStatus.PREPARING;

                ReadDirectoryStructure(item, OnDirectoryReaderCompleted);
            }
            catch (Exception e)
            {
                errorHandler.HandleException(e, item);
            }
        }

        #endregion

        public override void OnCreate(IModifiableTransferItem item)
        {
            item.DateAdded = DateTime.Now;
        }

        protected abstract void DoPrepare(IModifiableTransferItem item);
        protected abstract IDirectoryReader GetDirectoryReader(ISynchronizeInvoke invoker, IUserMessage userMessage);
        protected abstract IDirectoryStructureCreator GetDirectoryStructureCreator(ISynchronizeInvoke invoker, IUserMessage userMessage);

        #region BaseTransferStrategy Members

        protected override void DoSetupTransfer(IModifiableTransferItem item)
        {
            // Only a root item, one with no Parent, runs the directory structure creator; a nested
            // folder goes straight to pre-check and transfer.
            if (item.Parent == null)
            {
                directoryStructureCreator = GetDirectoryStructureCreator(invoker, userMessage);
                directoryStructureCreator.Error += new Action<DirectoryOperationException>(OnDirectoryStructureCreatorError);
                directoryStructureCreator.Completed += OnDirectoryStructureCreatorCompleted;
                directoryStructureCreator.Progress += OnDirectoryStructureCreatorProgress;
                // Set before Run, so the completion and progress handlers, which read this field,
                // find the item.
                transferItem = item;
                directoryStructureCreator.Run((IFolderTransferItem)item);
            }
            else
            {
                DoStart(item);
            }
        }

        private void OnDirectoryStructureCreatorProgress()
        {
            if (transferItem != null)
                transferItem.FireTransferProgress();
        }

        private void OnDirectoryStructureCreatorCompleted()
        {
            // Handlers are detached first, so a later event from the same creator is not handled
            // here again.
            directoryStructureCreator.Error -= new Action<DirectoryOperationException>(OnDirectoryStructureCreatorError);
            directoryStructureCreator.Completed -= OnDirectoryStructureCreatorCompleted;
            directoryStructureCreator.Progress -= OnDirectoryStructureCreatorProgress;
            try
            {
                // Fetches the folder's data by server and Id once the creator has finished, and
                // stores it on the folder item.
                NORSALIOFolderData data = transferUtils.GetNorsalioFolderById(transferItem.Server, transferItem.Id);
                IFolderTransferItem folderItem = (IFolderTransferItem)transferItem;
                folderItem.FolderData = data;
                // An item that was aborted or stopped while the creator ran is no longer ACTIVE,
                // so its transfer is not started.
                if (transferItem.Status == TransferStatus.ACTIVE)
                {
                    
                    DoStart(transferItem);
                }
            }
            catch (Exception e)
            {
                errorHandler.HandleException(e, transferItem);
            }
        }

        /// <summary>
        /// Shared by the nested-folder path and the creator's completion; it runs pre-check then
        /// Transfer, with its own routing of exceptions to errorHandler.
        /// </summary>
        private void DoStart(IModifiableTransferItem item)
        {
            try
            {
                PreCheck(item);
                Transfer(item);
            }
            catch (Exception e)
            {
                errorHandler.HandleException(e, item);
            }
        }

        private void OnDirectoryStructureCreatorError(DirectoryOperationException ex)
        {
            // Detaches the error and completion handlers before reporting, so a later completion
            // from the same creator does not start the transfer.
            directoryStructureCreator.Error -= new Action<DirectoryOperationException>(OnDirectoryStructureCreatorError);
            directoryStructureCreator.Completed -= OnDirectoryStructureCreatorCompleted;
            HandleDirectoryOperationError(ex);
        }
        #endregion

        #region Abort methods

        private void StopDirCreating()
        {
            if (directoryStructureCreator != null)
            {
                directoryStructureCreator.Stop();
            }
        }

        private void StopDirReading()
        {
            if (directoryReader != null)
            {
                directoryReader.Stop();
            }
        }

        private void StopThreadedServices()
        {
            // Stops the reader before the creator; each stop is skipped when that service was
            // never created.
            StopDirReading();
            StopDirCreating();
        }

        #endregion

        #region Directory structure reading services

        private void ReadDirectoryStructure(IModifiableTransferItem item, NoArgsAction serviceCompleted)
        {
            // Nested folders do not run a reader of their own; they only move to PENDING.
            if (item.Parent == null)
            {
                transferItem = item;
                // Any earlier reader is stopped before the field is overwritten with the new one.
                StopDirReading();
                directoryReader = GetDirectoryReader(invoker, userMessage);
                directoryReader.Error += OnDirectoryReaderError;
                // The completion handler comes from the caller. Both callers pass
                // OnDirectoryReaderCompleted, which is also the handler that the error path
                // removes.
                directoryReader.Completed += serviceCompleted;
                directoryReader.Run((IFolderTransferItem)item);
            }
            else
            {
                item.Status = TransferStatus.PENDING;
            }
        }

        #region DirectoryReader

        private void OnDirectoryReaderError(DirectoryOperationException error)
        {
            directoryReader.Error -= OnDirectoryReaderError;
            directoryReader.Completed -= OnDirectoryReaderCompleted;
            HandleDirectoryOperationError(error);
        }

        private void HandleDirectoryOperationError(DirectoryOperationException error)
        {
            // Reports the wrapped InnerException, not the DirectoryOperationException itself,
            // against the stored transferItem.
            errorHandler.HandleException(error.InnerException, transferItem);
        }

        private void OnDirectoryReaderCompleted()
        {
            try
            {
                directoryReader.Error -= OnDirectoryReaderError;
                directoryReader.Completed -= OnDirectoryReaderCompleted;
                // The deletion check runs before the item becomes PENDING. If it throws, the item
                // keeps its current status and the exception goes to errorHandler.
                transferUtils.CheckNotDeleted(transferItem);
                transferItem.Status = TransferStatus.PENDING;
            }
            catch (Exception e)
            {
                errorHandler.HandleException(e, transferItem);
            }
        }

        #endregion

        #endregion

        protected override void DoTransfer(IModifiableTransferItem item)
        {
            IFolderTransferItem folderItem = (IFolderTransferItem)item;
            // Runs only while ACTIVE. A FileItemsCounter visitor is passed to Traverse. With a
            // count of, say, three, subsequent-item starts are enabled and the folder starts its
            // children. A count of zero, as for an empty folder, marks the folder COMPLETED at
            // once.
            if (item.Status == TransferStatus.ACTIVE)
            {
                item.TimeStarted = DateTime.Now;
                FileItemsCounter counter = new FileItemsCounter();
                folderItem.Traverse(counter);

                if (counter.Count > 0)
                {
                    folderItem.EnableSubsequentItemsStart();
                    folderItem.StartSubsequentItems();
                }
                else
                {
                    item.Status = TransferStatus.COMPLETED;
                }
            }
        }
    }
}
