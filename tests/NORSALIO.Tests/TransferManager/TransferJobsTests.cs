using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Tests.Server;
using NORSALIO.TransferManager.Transfers.Download;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Common.Queue;
using NORSALIO.TransferManager.Transfers.Items;
using NORSALIO.WS;
using Xunit;

namespace NORSALIO.Tests.TransferManager
{
    /// <summary>
    /// Jobs 1 and 2 through the upload and download queues of the running Transfer Manager
    /// (RunningTransferManager), fed as its upload and download managers feed them once the
    /// user has chosen (items from its item factory, prepared, added, started). The managers
    /// also open the Transfer Manager window, whose distribution system may start only once in a
    /// process; that window is tried from the running program (README).
    /// </summary>
    [Collection(RunningTransferManager.Collection)]
    public class TransferJobsTests : IDisposable
    {
        private readonly string local = Path.Combine(Path.GetTempPath(), "tm-transfers-" + Guid.NewGuid().ToString("N"));
        private readonly IFTHWebService service = RunningTransferManager.Service;
        private readonly NORSALIOFolderData home;

        public TransferJobsTests()
        {
            home = service.GetFolderByName(service.GetRootFolder().FolderID, LocalServer.User);
        }

        /// <summary>
        /// A file and a folder with a subfolder go through the upload queue and upload.aspx;
        /// the folder's structure is made on the server.
        /// </summary>
        [Fact]
        public void UploadSendsFilesAndFoldersWithTheirStructure()
        {
            RunningTransferManager.AsTheWindowThread(delegate
            {
                NORSALIOFolderData target = service.CreateFolder(home.FolderID, "uploads");
                string file = Write(Path.Combine(local, "a.txt"), "hello");
                Write(Path.Combine(local, "proj", "src", "two.txt"), "two");

                Upload(target, file, Path.Combine(local, "proj"));

                NORSALIOFolderData src = Until(() => Folder(Folder(target, "proj"), "src"));
                Until(() => service.GetFiles(src.FolderID, 0, 10).FirstOrDefault(f => f.Name == "two.txt"));
                Assert.Contains(service.GetFiles(target.FolderID, 0, 10), f => f.Name == "a.txt" && f.Size == 5);
            });
        }

        /// <summary>
        /// Without overwrite (the upload page's "Automatically rename uploaded files") a file
        /// uploaded again is stored with the next order number.
        /// </summary>
        [Fact]
        public void UploadAgainWithoutOverwriteAddsTheOrderNumber()
        {
            RunningTransferManager.AsTheWindowThread(delegate
            {
                NORSALIOFolderData target = service.CreateFolder(home.FolderID, "again");
                string file = Write(Path.Combine(local, "c.txt"), "see");
                Upload(target, file);
                Until(() => service.GetFiles(target.FolderID, 0, 10).FirstOrDefault());
                Upload(target, file);
                Until(() => service.GetFiles(target.FolderID, 0, 10).FirstOrDefault(f => f.Name == "c[1].txt"));
            });
        }

        /// <summary>
        /// A folder downloaded twice into a chosen folder: its structure is made again, and
        /// the second time the file already there is renamed with [1].
        /// </summary>
        [Fact]
        public void DownloadRecreatesFoldersAndRenamesDuplicates()
        {
            RunningTransferManager.AsTheWindowThread(delegate
            {
                NORSALIOFolderData docs = service.CreateFolder(home.FolderID, "docs");
                NORSALIOFolderData sub = service.CreateFolder(docs.FolderID, "sub");
                Upload(sub, Write(Path.Combine(local, "b.txt"), "bee"));
                Until(() => service.GetFiles(sub.FolderID, 0, 10).FirstOrDefault());
                string target = Directory.CreateDirectory(Path.Combine(local, "target")).FullName;
                string downloaded = Path.Combine(target, "docs", "sub");

                Download(docs, target);
                Until(() => File.Exists(Path.Combine(downloaded, "b.txt")) ? "" : null);
                Download(docs, target);
                Until(() => File.Exists(Path.Combine(downloaded, "b[1].txt")) ? "" : null);

                Assert.Equal("bee", File.ReadAllText(Path.Combine(downloaded, "b[1].txt")));
                Assert.Equal(new[] { Path.Combine(target, "docs") }, Directory.GetDirectories(target));
            });
        }

        /// <summary>As UploadManager.DoUpload feeds the upload queue.</summary>
        private void Upload(NORSALIOFolderData folder, params string[] paths)
        {
            IMainTransferQueue queue = (IMainTransferQueue)Context.GetObject("UploadQueue");
            IServerKey server = ((ICPRegistry)Context.GetObject("CPRegistry")).GetActualServer(ServerKeys.Default);
            List<ITransferItem> items = paths.Select(path => Items.CreateUploadItem(server, queue, path, folder.FolderID, service.GetFolderPath(folder.FolderID))).ToList();
            items.ForEach(item => item.Prepare());
            queue.AddItemsRange(items);
            queue.Start();
        }

        /// <summary>As DownloadManager.DownloadToFolder feeds the download queue.</summary>
        private void Download(NORSALIOFolderData folder, string target)
        {
            IMainTransferQueue queue = (IMainTransferQueue)Context.GetObject("DownloadQueue");
            List<DownloadTask> tasks = ((IDownloadTasksCreator)Context.GetObject("DownloadTasksCreator")).CreateTasks(new List<IModelEntry> { THRUFolder.FromData(folder) });
            List<ITransferItem> items = tasks.Select(task => Items.CreateDownloadItem(queue, task, target, null)).ToList();
            // Folder items are prepared; file items are left as they are.
            items.OfType<IFolderTransferItem>().ToList().ForEach(item => item.Prepare());
            queue.AddItemsRange(items);
            queue.Start();
        }

        private static Spring.Objects.Factory.IObjectFactory Context
        {
            get { return RunningTransferManager.Tm.TmContext; }
        }

        private static ITransferItemFactory Items
        {
            get { return (ITransferItemFactory)Context.GetObject("TransferItemFactory"); }
        }

        private NORSALIOFolderData Folder(NORSALIOFolderData parent, string name)
        {
            return parent == null ? null : service.GetFolders(parent.FolderID, 0, 10).FirstOrDefault(f => f.Name == name);
        }

        private static string Write(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        private static T Until<T>(Func<T> condition) where T : class
        {
            return RunningTransferManager.Until(condition);
        }

        public void Dispose()
        {
            Directory.Delete(local, true);
        }
    }
}
