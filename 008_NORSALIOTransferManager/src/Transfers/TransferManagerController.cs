/*
 * Ties the transfer manager window, its tray notifier and the upload, download and distribution
 * queues together. The constructor subscribes to both transfer queues and registers three tray
 * actions. Init has to run before anything that uses the form or the notifier: it hooks the
 * window's closing and session-shutdown events and gives the notifier two callbacks that compute
 * status on demand. Closing is gated by closeAllowed. A normal close only toggles the window to
 * the tray, while Exit or an accepted session query lets the close go ahead after the user
 * confirms; confirming shuts down distribution and aborts both queues. Queue events track when
 * both queues become idle, so the window can flash after errors or hide itself. Dispose detaches
 * these handlers from the form and the queues.
 */
namespace NORSALIO.TransferManager.Transfers
{
    using NORSALIO.Common;
    using NORSALIO.Common.GUI;
    using NORSALIO.Common.Utils;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using log4net;
    using NORSALIO.TransferManager.Config.GUI;
    using NORSALIO.TransferManager.Transfers.Common;
    using NORSALIO.TransferManager.Transfers.Common.Items;
    using NORSALIO.TransferManager.Transfers.Common.Queue;
    using NORSALIO.Distribution;
    using NORSALIO.TransferManager.Distribution.Processing;
    using NORSALIO.Distribution.Queue;
    using NORSALIO.TransferManager.Distribution;
    using CollectionUtils = NORSALIO.Common.CollectionUtils;

    public class TransferManagerController : ITransferManagerController, IDisposable, ITmWindow
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(TransferManagerController));

        private TransferManagerStatusNotifier notifier;
        private TransferManagerForm tmForm;
        private IOptionsDialogFactory optionsFactory;
        private IMainTransferQueue uploadQueue;
        private IMainTransferQueue downloadQueue;
        private IDistributionQueue distroQueue;
        /// <summary>
        /// Maps each tray action to its handler; Init has the notifier bind its controls to this
        /// map.
        /// </summary>
        private Dictionary<TmTrayIconAction, IAction> actions = new Dictionary<TmTrayIconAction, IAction>();
        private IDistributionSystem distributionSystem;
        private IDistTransferItemsRegistry distTransferItemsRegistry;
        private ITransferRateCounter uploadRateCounter;
        private ITransferRateCounter downloadRateCounter;

        /// <summary>
        /// While false, closing the window only toggles it to the tray. Exit and an accepted
        /// session query set it to true, and the result of each confirmation sets it again.
        /// </summary>
        private bool closeAllowed = false;
        private bool disposed = false;
        /// <summary>
        /// Records whether either queue has had active items since the last idle point. It is set
        /// when an item is added and cleared by QueuesLostActiveItems.
        /// </summary>
        private bool queuesHaveActiveItems = false;
        /// <summary>
        /// Set when any item ends with an error, and cleared when the idle notification flashes the
        /// window.
        /// </summary>
        private bool hasErrorInSession = false;

        public TransferManagerController(IOptionsDialogFactory optionsFactory,
            IMainTransferQueue uploadQueue, IMainTransferQueue downloadQueue,
            ITransferRateCounter uploadRateCounter, ITransferRateCounter downloadRateCounter,
            IDistributionQueue distroQueue, IDistTransferItemsRegistry distTransferItemsRegistry,
            IDistributionSystem distributionSystem)
        {
            this.optionsFactory = optionsFactory;
            this.uploadQueue = uploadQueue;
            this.downloadQueue = downloadQueue;
            this.distroQueue = distroQueue;
            this.distributionSystem = distributionSystem;
            this.distTransferItemsRegistry = distTransferItemsRegistry;
            this.uploadRateCounter = uploadRateCounter;
            this.downloadRateCounter = downloadRateCounter;

            // Both queues share the same handlers, so each handler checks both queues again
            // instead of relying on which queue raised the event.
            uploadQueue.SubItemStatusChanged += new TransferItemStatusChangedDelegate(QueueItemStatusChanged);
            uploadQueue.ItemAdded += new TransferItemAddedDelegate(QueueItemAdded);
            uploadQueue.ItemRemoved += new TransferItemRemovedDelegate(QueueItemRemoved);

            downloadQueue.SubItemStatusChanged += new TransferItemStatusChangedDelegate(QueueItemStatusChanged);
            downloadQueue.ItemAdded += new TransferItemAddedDelegate(QueueItemAdded);
            downloadQueue.ItemRemoved += new TransferItemRemovedDelegate(QueueItemRemoved);

            actions.Add(TmTrayIconAction.SHOW_HIDE, new SimpleAction(new NoArgsAction(ShowHideTmForm)));
            actions.Add(TmTrayIconAction.OPTIONS, new SimpleAction(new NoArgsAction(DisplayOptions)));
            actions.Add(TmTrayIconAction.EXIT, new SimpleAction(new NoArgsAction(Exit)));
        }

        public void Init(TransferManagerForm form, TmStartupParams args)
        {
            // The distribution system is initialised before the form is wired.
            distributionSystem.Init();

            tmForm = form;
            EnsureHandleCreated(form);
            form.Closing += new CancelEventHandler(FormClosing);
            form.QuerySessionShutdown += new Action<CancelEventArgs>(QuerySessionShutdown);
            form.SessionShutdown += new NoArgsAction(SessionShutdown);

            // The notifier calls these generators whenever it needs status, so each value is
            // computed from the live queues at that moment.
            notifier = new TransferManagerStatusNotifier(new Generator<TmQuickStatus>(GetIconStatus),
                new Generator<TmFullStatusInfo>(GetFullStatus));

            notifier.BindControlsToActions(actions);
            notifier.MinimizedToTray = args.RunInTray;
        }

        private void SessionShutdown()
        {
            log.Debug("Session shutdown, closeAllowed=" + closeAllowed);
            // The close goes through FormClosing, where closeAllowed being true leads to the
            // confirmation branch.
            if (closeAllowed) // may be session shutdown if QuerySessionShutdown was cancelled by other app
            {
                tmForm.Close();
            }
        }

        private void QuerySessionShutdown(CancelEventArgs args)
        {
            // One confirmation both answers the shutdown query, cancelling it on refusal, and arms
            // closeAllowed for the SessionShutdown that may follow.
            bool closeConfirmed = ConfirmWindowClose(tmForm);
            args.Cancel = !closeConfirmed;
            closeAllowed = closeConfirmed;
            log.Debug("Query session shutdown, closeAllowed=" + closeAllowed);
        }

        /// <summary>
        /// Reading Form.Handle makes WinForms create the native window if it does not exist yet, so
        /// the form has a handle before it is ever shown; the returned value is ignored.
        /// </summary>
        private static IntPtr EnsureHandleCreated(TransferManagerForm form)
        {
            return form.Handle; // to make tmForm.Handle have value
        }

        public bool MinimizedToTray
        {
            get { return notifier.MinimizedToTray; }
        }

        private void FormClosing(object sender, CancelEventArgs e)
        {
            log.Debug("Form closing!");
            // A close the controller did not allow is cancelled and the show/hide toggle is run
            // through Call.Using(tmForm).Async instead of inline.
            if (!closeAllowed)
            {
                e.Cancel = true;
                Call.Using(tmForm).Async(new NoArgsAction(ShowHideTmForm));
            }
            else 
            {
                // An allowed close still asks for confirmation; a refusal resets closeAllowed, so
                // the next plain close hides the window again.
                bool closeConfirmed = ConfirmWindowClose((Control)sender);
                e.Cancel = !closeConfirmed;
                closeAllowed = closeConfirmed;
            }
        }

        public bool ConfirmWindowClose(Control sender)
        {
            // The counts cover active distributions and items that are ACTIVE or PREPARING in each
            // queue; TMControllerHelper.ConfirmClose decides from these three numbers.
            int awaitingDistroCount = distributionSystem.ActiveDistributions.Count;
            int downloadQueueCount = downloadQueue.GetItemsWithStatus(CollectionUtils.New.List(TransferStatus.ACTIVE, TransferStatus.PREPARING)).Count;
            int uploadQueueCount = uploadQueue.GetItemsWithStatus(CollectionUtils.New.List(TransferStatus.ACTIVE, TransferStatus.PREPARING)).Count;
            bool closeConfirmed = TMControllerHelper.ConfirmClose(awaitingDistroCount, downloadQueueCount, uploadQueueCount);
            if (closeConfirmed)
            {
                // The sender is invalidated before the shutdown work starts, under a global wait
                // cursor.
                sender.Invalidate();
                using (WaitCursor.Global())
                {
                    // Distribution is shut down first, and then the download and upload queues are
                    // aborted.
                    distributionSystem.Shutdown();

                    AbortQueue(downloadQueue);
                    AbortQueue(uploadQueue);
                }
            }
            return closeConfirmed;
        }

        public void Dispose()
        {
            if (!disposed)
            {
                // Removing with new delegate instances works because delegate equality compares
                // target and method.
                tmForm.Closing -= new CancelEventHandler(FormClosing);
                tmForm.QuerySessionShutdown -= new Action<CancelEventArgs>(QuerySessionShutdown);
                tmForm.SessionShutdown -= new NoArgsAction(SessionShutdown);

                notifier.Dispose();

                uploadQueue.SubItemStatusChanged -= new TransferItemStatusChangedDelegate(QueueItemStatusChanged);
                uploadQueue.ItemAdded -= new TransferItemAddedDelegate(QueueItemAdded);
                uploadQueue.ItemRemoved -= new TransferItemRemovedDelegate(QueueItemRemoved);

                downloadQueue.SubItemStatusChanged -= new TransferItemStatusChangedDelegate(QueueItemStatusChanged);
                downloadQueue.ItemAdded -= new TransferItemAddedDelegate(QueueItemAdded);
                downloadQueue.ItemRemoved -= new TransferItemRemovedDelegate(QueueItemRemoved);

                disposed = true;
            }
        }

        private TmQuickStatus GetIconStatus()
        {
            TransferItemSearchCriteria criteria = new TransferItemSearchCriteria();
            criteria.Statuses = new TransferStatus[] { TransferStatus.ACTIVE, TransferStatus.PREPARING };
            // Each flag is true when the queue has at least one ACTIVE or PREPARING item; e.g.
            // upload true and download false gives UPLOAD_IN_PROGRESS.
            bool upload = uploadQueue.FindItems(criteria).Count > 0;
            bool download = downloadQueue.FindItems(criteria).Count > 0;
            bool distro = distroQueue.FindAll(FilterDistros).Count > 0;
            return new TmQuickStatus(GetTransferStatus(upload, download), distro);
        }

        private bool FilterDistros(IDistribution dist)
        {
            // Only the three error outcomes are excluded; a distribution in any other status
            // counts as pending.
            bool include = dist.Status != DistributionStatus.EQ_data_error && 
                dist.Status != DistributionStatus.EQ_error &&
                dist.Status != DistributionStatus.EQ_completed_with_errors;
            
            return include;
        }

        private OverallTransferStatus GetTransferStatus(bool uploadInProgress, bool downloadInProgress)
        {
            if (uploadInProgress && downloadInProgress) return OverallTransferStatus.UL_AND_DL_IN_PROGRESS;
            if (!uploadInProgress && !downloadInProgress) return OverallTransferStatus.NO_TRANSFER;
            return uploadInProgress ? OverallTransferStatus.UPLOAD_IN_PROGRESS : OverallTransferStatus.DOWNLOAD_IN_PROGRESS;
        }

        private TmFullStatusInfo GetFullStatus()
        {
            TmFullStatusInfo res = new TmFullStatusInfo();
            res.PendingDistroCount = distroQueue.FindAll(FilterDistros).Count;
            res.CurrentDistroRemaining = null;
            res.CurrentDistroSubject = null;

            // A distribution in EQ_processing takes precedence; only when there is none is the
            // current outgoing distribution taken from the upload queue.
            IDistribution dist = distroQueue.Peek(DistributionStatus.EQ_processing);
            if (dist == null)
            {
                IList<ITransferItem> statusItems = uploadQueue.GetItemsWithStatus(TransferStatus.ACTIVE);
                if (statusItems.Count > 0)
                {
                    // Only the first ACTIVE upload item is used to find the outgoing distribution.
                    // Remaining time is then computed over all items of that distribution at the
                    // current upload rate.
                    ITransferItem outgoingDistroItem = statusItems[0];
                    DistributionCreate outgoingDistro = distTransferItemsRegistry.GetDistributionForItem(outgoingDistroItem);
                    if (outgoingDistro != null)
                    {
                        res.CurrentDistroSubject = outgoingDistro.NotEmptySubject;
                        List<ITransferItem> uploadItems = distTransferItemsRegistry.GetItemsForDistribution(outgoingDistro);
                        res.CurrentDistroRemaining = CalculateRemaining(uploadRateCounter.GetTransferRate(), uploadItems);
                    }
                }
            }
            else
            {
                res.CurrentDistroSubject = dist.NotEmptySubject;
                // A processing distribution reports a fixed remaining of 0 bytes over one second.
                res.CurrentDistroRemaining = new TransferRemaining(0, new TimeSpan(0, 0, 1));
            }

            int uploadSpeed = uploadRateCounter.GetTransferRate();
            int downloadSpeed = downloadRateCounter.GetTransferRate();

            TransferItemSearchCriteria criteria = new TransferItemSearchCriteria();
            // The criteria also match the enum's default value alongside the listed statuses.
            criteria.Statuses = new TransferStatus[] { TransferStatus.ACTIVE, TransferStatus.PREPARING, TransferStatus.INTERRUPTED_ON_DISCONNECT, default(TransferStatus) };
            res.UploadRemaining = CalculateRemaining(uploadSpeed, uploadQueue.FindItems(criteria));
            res.DownloadRemaining = CalculateRemaining(downloadSpeed, downloadQueue.FindItems(criteria));
            return res;
        }

        private TransferRemaining CalculateRemaining(int transferRate, List<ITransferItem> items)
        {
            // An empty list returns null, which leaves the matching status field unset.
            if (items.Count == 0) return null;
            long totalSize = Remaining.Size(items);
            // Remaining.Size totals the items, and Remaining.Time derives a duration from that
            // total and the rate.
            return new TransferRemaining(totalSize, Remaining.Time(totalSize, transferRate));
        }

        private void ShowHideTmForm()
        {
            // The window state is toggled from the notifier's flag, and the flag is updated after
            // each move.
            if (!notifier.MinimizedToTray)
            {
                FormUtils.MinimizeToTray(tmForm);
                notifier.MinimizedToTray = true;
            }
            else
            {
                FormUtils.RestoreFromTray(tmForm);
                FormUtils.Show(tmForm);
                notifier.MinimizedToTray = false;
            }
        }

        private void DisplayOptions()
        {
            optionsFactory.CreateOptionsDialog(true).Show(OptionsTab.GENERAL_TAB);
        }

        private void Exit()
        {
            // The flag is set before Close, so FormClosing takes the confirmation branch and does
            // not just hide the window.
            closeAllowed = true;
            tmForm.Close();
        }

        private void QueueItemAdded(ITransferItem item)
        {
            // The flag is recalculated from both queues, so a later idle check can tell that work
            // had been present.
            queuesHaveActiveItems = TransferQueueUtils.HasActiveItems(uploadQueue) || TransferQueueUtils.HasActiveItems(downloadQueue);
        }

        private void QueueItemRemoved(int index, ITransferItem item)
        {
            NotifyCompleteIfNeed();
        }

        private void QueueItemStatusChanged(int index, ITransferItem item, TransferStatus prevStatus)
        {
            // Only these two failure statuses mark the session as having errors.
            if (item.Status == TransferStatus.COMPLETED_WITH_ERRORS || 
                item.Status == TransferStatus.ABORTED_ON_ERROR)
            {
                hasErrorInSession = true;
            }
            NotifyCompleteIfNeed();
        }

        /// <summary>
        /// When both queues go idle, the window flashes if any item failed during the session, and
        /// the error flag is then reset. Otherwise, if no dialog is open, a visible window is hidden
        /// to the tray.
        /// </summary>
        private void NotifyCompleteIfNeed()
        {
            if (QueuesLostActiveItems())
            {
                if (hasErrorInSession)
                {
                    hasErrorInSession = false;
                    FormUtils.Flash(tmForm);
                }
                else
                {
                    if (tmForm.NoDlgDisplayed)
                    {
                        // ShowHideTmForm toggles, so this guard makes sure it only hides a visible
                        // window.
                        if (!notifier.MinimizedToTray) ShowHideTmForm();
                    }
                }
            }
        }

        private bool QueuesLostActiveItems()
        {
            // Returns true only on the transition to idle. If an item was added (flag true) and
            // both queues then lose their active items, the first call returns true and clears the
            // flag, and later calls return false until another item is added.
            bool hadActiveItems = false;
            // have no active items in either queue
            if (!TransferQueueUtils.HasActiveItems(uploadQueue) && !TransferQueueUtils.HasActiveItems(downloadQueue))
            {
                hadActiveItems = queuesHaveActiveItems;
                queuesHaveActiveItems = false;
            }
            return hadActiveItems;
        }

        private void AbortQueue(IMainTransferQueue queue)
        {
            TransferAborter aborter = new TransferAborter();
            // Starting of subsequent items is switched off while the aborter visits the queue, and
            // switched back on afterwards.
            queue.DisableSubsequentItemsStart();
            queue.Traverse(aborter);
            queue.EnableSubsequentItemsStart();
        }

        public void Show(TmStartupParams showParams)
        {
            // A RunInTray request leaves the window as it is; otherwise the window is restored
            // from the tray or shown directly.
            if (!showParams.RunInTray)
            {
                if (notifier.MinimizedToTray)
                {
                    ShowHideTmForm();
                }
                else
                {
                    FormUtils.Show(tmForm);
                    notifier.MinimizedToTray = false;
                }
            }
        }
    }
}
