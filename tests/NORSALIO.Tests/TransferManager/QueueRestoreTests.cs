/*
 * Checks that transfers left queued in the Transfer Manager come back after its window exits and
 * opens again, and that the upload queue loader drops saved entries it cannot use. The first test
 * queues one upload and one download without starting them, exits, and then reopens with the same
 * arguments. It waits until both items are back in their queues and the download shows in the
 * window's list. The second test writes a saved uploads file by hand and loads it straight through
 * XmlUploadQueueLoader. Both tests keep their files in one temporary folder per test instance,
 * which Dispose deletes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Tests.Server;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Common.Queue;
using NORSALIO.TransferManager.Transfers.Download;
using NORSALIO.TransferManager.Transfers.Items;
using NORSALIO.TransferManager.Transfers.Upload.Persistence;
using NORSALIO.WS;
using Xunit;
using static NORSALIO.Tests.TransferManager.TransferWindowTests;

namespace NORSALIO.Tests.TransferManager
{
    /// <summary>
    /// Transfers still queued when the Transfer Manager window exits are saved to
    /// THRUUploads.xml and THRUDownloads.xml and come back when the window opens again. /FORCE
    /// shows a window another job left in the tray.
    /// </summary>
    [Collection(RunningTransferManager.Collection)]
    public class QueueRestoreTests : IDisposable
    {
        /// <summary>
        /// A new GUID for each test instance keeps runs from touching each other's files.
        /// </summary>
        private readonly string local = Path.Combine(Path.GetTempPath(), "tm-restore-" + Guid.NewGuid().ToString("N"));

        [Fact]
        public void TransfersQueuedAtExitAreRestoredWhenTheWindowOpensAgain()
        {
            // The whole body runs through AsTheWindowThread, so the queue and form calls below are
            // made on that thread.
            RunningTransferManager.AsTheWindowThread(delegate
            {
                Open("/TM", "/FORCE");
                Form form = Window;
                // Only the local path is kept, because the restored item is a new object and must
                // be matched by value.
                string upload = QueueUpload(Write(Path.Combine(local, "up.txt"))).LocalPath;
                string download = QueueDownload(Directory.CreateDirectory(Path.Combine(local, "target")).FullName).Name;
                Exit(form);
                // Once the window has exited the upload queue is empty, so an item found after
                // reopening can only have come back from the saved file.
                Assert.Empty(Queue("UploadQueue").Items);

                Open("/TM", "/FORCE");
                form = Window;
                // Until polls while the lookup returns null, because restored items may arrive
                // after the window is already open.
                Until(() => Queue("UploadQueue").Items.FirstOrDefault(item => item.LocalPath == upload));
                Until(() => Queue("DownloadQueue").Items.FirstOrDefault(item => item.Name == download));
                Assert.Contains(Find<ListView>(form, "downloadListView").Items.Cast<ListViewItem>(), row => row.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(s => s.Text == download));
                // Both queues are cleared before the last exit so that these items are not saved
                // again and restored into later tests of the collection.
                Queue("UploadQueue").Clear();
                Queue("DownloadQueue").Clear();
                Exit(form);
            });
        }

        /// <summary>
        /// A saved upload without its target folder is left out; the others load with the status
        /// they had at exit.
        /// </summary>
        [Fact]
        public void ASavedUploadWithoutItsFolderIsLeftOutAndTheOthersKeepTheirStatus()
        {
            RunningTransferManager.AsTheWindowThread(delegate
            {
                string saved = Path.Combine(Directory.CreateDirectory(local).FullName, "THRUUploads.xml");
                // The first entry carries a status, a folder-id and a size. The second has no
                // folder-id, so it is the one that must be left out.
                File.WriteAllText(saved, "<uploads>"
                    + "<file><server>127.0.0.1:1</server><local>/a.txt</local><status>AbortedByUser</status><folder-id>4</folder-id><destination-path>\\Root\\alice</destination-path><size>5</size></file>"
                    + "<file><server>127.0.0.1:1</server><local>/b.txt</local><destination-path>\\Root\\alice</destination-path></file>"
                    + "</uploads>");

                ITransferItem[] items = new XmlUploadQueueLoader((ITransferItemFactory)Context.GetObject("TransferItemFactory"), saved).LoadTransferQueue(Queue("UploadQueue"));

                // Only /a.txt loads, and its saved status and folder id of 4 are read back
                // unchanged.
                Assert.Equal(new[] { "/a.txt" }, items.Select(item => item.LocalPath));
                Assert.Equal(TransferStatus.ABORTED_BY_USER, items[0].Status);
                Assert.Equal(4, items[0].DestinationFolderId);
            });
        }

        /// <summary>A file of the home folder queued for download as DownloadManager queues it, not started.</summary>
        private static ITransferItem QueueDownload(string target)
        {
            IFTHWebService service = RunningTransferManager.Service;
            NORSALIOFolderData home = service.GetFolderByName(service.GetRootFolder().FolderID, LocalServer.User);
            // The folder gets a unique name, so the name matched after the restore cannot clash
            // with folders left over from earlier runs.
            NORSALIOFolderData folder = service.CreateFolder(home.FolderID, "restored-" + Guid.NewGuid().ToString("N"));
            IMainTransferQueue queue = Queue("DownloadQueue");
            // Only tasks[0] is used; an empty task list would throw here.
            List<DownloadTask> tasks = ((IDownloadTasksCreator)Context.GetObject("DownloadTasksCreator")).CreateTasks(new List<IModelEntry> { THRUFolder.FromData(folder) });
            ITransferItem item = ((ITransferItemFactory)Context.GetObject("TransferItemFactory")).CreateDownloadItem(queue, tasks[0], target, null);
            // The item is added to the queue but not started, so it is still queued at exit and
            // gets saved.
            queue.AddItemsRange(new List<ITransferItem> { item });
            return item;
        }

        public void Dispose()
        {
            if (Directory.Exists(local)) Directory.Delete(local, true);
        }
    }
}
