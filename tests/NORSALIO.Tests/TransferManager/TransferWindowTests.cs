using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NORSALIO.Distribution;
using NORSALIO.Tests.Server;
using NORSALIO.TransferManager;
using NORSALIO.TransferManager.Distribution;
using NORSALIO.TransferManager.Transfers;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Common.Queue;
using NORSALIO.TransferManager.Transfers.Items;
using NORSALIO.WS;
using Xunit;

namespace NORSALIO.Tests.TransferManager
{
    /// <summary>
    /// The Transfer Manager window of the running program (RunningTransferManager), opened
    /// as a second start with /TM /TRAY opens it, and its tray icon's menu. Exit leaves the
    /// explorer open, so the program keeps running.
    /// </summary>
    [Collection(RunningTransferManager.Collection)]
    public class TransferWindowTests : IDisposable
    {
        private readonly string local = Path.Combine(Path.GetTempPath(), "tm-window-" + Guid.NewGuid().ToString("N"));

        [Fact]
        public void TrayStartKeepsTheWindowInTheTrayUntilOpenWhereRemoveTakesAQueuedUploadAway()
        {
            RunningTransferManager.AsTheWindowThread(delegate
            {
                Open("/TM", "/TRAY");
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Visible && f.Text == TransferManagerForm.DefaultTitle);
                Tray("&Open").PerformClick();
                Form form = Window;

                ITransferItem item = QueueUpload(Write(Path.Combine(local, "queued.txt")));
                ListView uploads = Find<ListView>(form, "uploadListView");
                Find<TabControl>(form, "tabControl").SelectedIndex = 1;
                ListViewItem row = uploads.Items.Cast<ListViewItem>().Single(r => r.Tag == item);
                Assert.Equal("Pending", row.SubItems[2].Text);
                row.Selected = true;
                Find<Button>(form, "removeUploadButton").PerformClick();
                Assert.DoesNotContain(item, Queue("UploadQueue").Items);
                Assert.DoesNotContain(row, uploads.Items.Cast<ListViewItem>());

                Tray("&Hide").PerformClick();
                Until(() => form.Visible ? null : "");
                Exit(form);
            });
        }

        /// <summary>The window as a second start with these switches opens it (TmFormManagerSingleton).</summary>
        internal static void Open(params string[] switches)
        {
            Assert.NotNull(RunningTransferManager.Tm);
            // The program's log setup makes its data folder, where the queues are saved.
            Directory.CreateDirectory(NORSALIO.Platform.UserData.UserDataPath);
            new TmFormManagerSingleton().DisplayTmForm(new TmStartupParams(switches));
        }

        /// <summary>The window once it shows.</summary>
        internal static Form Window
        {
            get { return Until(() => (Form)ApplicationController.TransferManagerFormHandler); }
        }

        /// <summary>
        /// Exit of the tray menu. With active transfers or distributions the window asks first (a
        /// modal question), so none may be there.
        /// </summary>
        internal static void Exit(Form form)
        {
            TransferStatus[] running = { TransferStatus.ACTIVE, TransferStatus.PREPARING };
            Assert.Empty(Queue("UploadQueue").GetItemsWithStatus(running));
            Assert.Empty(Queue("DownloadQueue").GetItemsWithStatus(running));
            Assert.Empty(((IDistributionSystem)Context.GetObject("DistributionSystem")).ActiveDistributions);
            Tray("E&xit").PerformClick();
            Until(() => form.IsDisposed ? "" : null);
        }

        /// <summary>An upload added to the queue as UploadManager adds it, not started.</summary>
        internal static ITransferItem QueueUpload(string path)
        {
            IFTHWebService service = RunningTransferManager.Service;
            NORSALIOFolderData home = service.GetFolderByName(service.GetRootFolder().FolderID, LocalServer.User);
            IMainTransferQueue queue = Queue("UploadQueue");
            IServerKey server = ((ICPRegistry)Context.GetObject("CPRegistry")).GetActualServer(ServerKeys.Default);
            ITransferItem item = ((ITransferItemFactory)Context.GetObject("TransferItemFactory")).CreateUploadItem(server, queue, path, home.FolderID, service.GetFolderPath(home.FolderID));
            item.Prepare();
            queue.AddItemsRange(new List<ITransferItem> { item });
            return item;
        }

        /// <summary>The tray icon's context menu, as the user gets it.</summary>
        private static MenuItem Tray(string text)
        {
            object controller = Field(Context.GetObject("ApplicationController"), "tmController");
            NotifyIcon icon = (NotifyIcon)Field(Field(controller, "notifier"), "icon");
            return icon.ContextMenu.MenuItems.Cast<MenuItem>().Single(m => m.Text == text);
        }

        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        internal static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        internal static IMainTransferQueue Queue(string name)
        {
            return (IMainTransferQueue)Context.GetObject(name);
        }

        internal static Spring.Objects.Factory.IObjectFactory Context
        {
            get { return RunningTransferManager.Tm.TmContext; }
        }

        internal static string Write(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "later");
            return path;
        }

        internal static T Until<T>(Func<T> condition) where T : class
        {
            return RunningTransferManager.Until(condition);
        }

        public void Dispose()
        {
            if (Directory.Exists(local)) Directory.Delete(local, true);
        }
    }
}
