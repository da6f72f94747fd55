/*
 * Saves the download and upload queues to their XML list files and restores them from those files.
 * Restoring clears both queues and starts one QueueLoader for each through the asynchronous
 * executor. Both loaders report to OnLoadComplete, which ends the wait cursor session once the
 * second has finished, whether it succeeded or failed. Saving writes each queue separately and
 * logs any failure.
 */
using System;

using NORSALIO.Common;
using NORSALIO.Common.Utils;
using Session = NORSALIO.Common.GUI.WaitCursor.Session;
using NORSALIO.TransferManager.Transfers.Common.Queue;
using NORSALIO.TransferManager.Transfers.Common;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Upload.Persistence;
using NORSALIO.TransferManager.Transfers.Download.Persistence;
using NORSALIO.TransferManager.Transfers.Persistence;
using NORSALIO.TransferManager.Transfers.Items;

using log4net;

namespace NORSALIO.TransferManager.Transfers
{
	public class TransfersPersistenceManager : ITransfersPersistenceManager
	{
		private ITransferQueue uploadQueue;
		private ITransferQueue downloadQueue;
		private IAsyncExec exec;
        private QueueLoader uploadQueueLoader;
        private QueueLoader downloadQueueLoader;

        private Session cursorSession;


		public TransfersPersistenceManager(ITransferQueue downloadQueue, ITransferQueue uploadQueue,
			ITransferItemFactory itemFactory, IAsyncExec exec)
		{
			this.uploadQueue = uploadQueue;
			this.downloadQueue = downloadQueue;
			this.exec = exec;
			uploadQueueLoader = new QueueLoader(
				new XmlUploadQueueLoader(itemFactory, TransferPersistenceUtils.GetUploadListFileName()), uploadQueue);
			uploadQueueLoader.LoadComplete += new NoArgsAction(OnLoadComplete);
			downloadQueueLoader = new QueueLoader(
				new XmlDownloadQueueLoader(itemFactory, TransferPersistenceUtils.GetDownloadListFileName()), downloadQueue);
			downloadQueueLoader.LoadComplete += new NoArgsAction(OnLoadComplete);
		}

		#region ITransferPersistenceManager Members

		public void RestoreTransferQueues(Session cursorSession)
		{
			SetupCursorSession(cursorSession);
			// Loaded items are added to the queues, so the queues are cleared first to avoid
			// duplicates from an earlier restore.
			ClearTransferQueues();
			// Reset here so completion counting starts over for this pair of loads.
			completeCounter = 0;
			exec.Execute(new NoArgsAction(downloadQueueLoader.LoadQueue), downloadQueueLoader);
			exec.Execute(new NoArgsAction(uploadQueueLoader.LoadQueue), uploadQueueLoader);
		}

		private void ClearTransferQueues()
		{
			uploadQueue.Clear();
			downloadQueue.Clear();
		}

		private void SetupCursorSession(Session session)
		{
			// Disposing an earlier session ends its wait cursor before the new one takes over;
			// passing null ends the current one without starting another.
			if (cursorSession != null)
			{
				cursorSession.Dispose();
			}
			cursorSession = session;
		}

		public void StoreTransferQueues()
		{
			// Each save catches its own exception, so a failed upload save does not stop the
			// download list from being written.
			SaveTransferQueue(new XmlUploadQueueSaver(TransferPersistenceUtils.GetUploadListFileName()), uploadQueue);
			SaveTransferQueue(new XmlDownloadQueueSaver(TransferPersistenceUtils.GetDownloadListFileName()), downloadQueue);
		}

		private void SaveTransferQueue(ITransferQueueSaver saver, ITransferQueue queue)
		{
			try
			{
				saver.SaveTransferQueue(queue);
			}
			catch (Exception ex)
			{
				log.Error("Exception saving transfer queue", ex);
			}
		}

		#endregion

		#region log

		private static ILog log = LogManager.GetLogger(typeof(TransfersPersistenceManager));

		#endregion

		private int completeCounter = 0;
		private void OnLoadComplete()
		{
			// The first completion raises the counter to 1. The second sees 1 and ends the cursor
			// session, leaving the counter at 1 until the next restore resets it.
			if (completeCounter == 1)
				SetupCursorSession(null);
			else
				completeCounter++;
		}
	}
}
