/*
 * Tests the distribution jobs of the Transfer Manager: queued distributions sent by the background
 * processors, a failed task reported through the add-in's listener proxy, and the Sent Thru
 * folder's expire, delete and refresh commands. SentThruJobsTests holds the facts and a listener
 * that records what it hears; two facts hand their work to Run. Run signs in to a local server,
 * wires the processors or the program's context, and drives them by pumping window messages until
 * a condition holds. Answer and Click act as the user on confirmation boxes and context menus, and
 * the folder test puts the user's Connections settings back in its finally.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.Distribution;
using NORSALIO.Distribution.Manager;
using NORSALIO.Distribution.Processing;
using NORSALIO.Distribution.Queue;
using NORSALIO.Tests.Server;
using NORSALIO.TransferManager;
using NORSALIO.TransferManager.Distribution;
using NORSALIO.TransferManager.Distribution.Cache;
using NORSALIO.TransferManager.Distribution.Processing;
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru;
using NORSALIO.WS;
using Xunit;

namespace NORSALIO.Tests.TransferManager
{
    public class SentThruJobsTests
    {
        /// <summary>The add-in's side: what it hears of the distributions it queued.</summary>
        internal class AddinListener : IDistributionListener, IServerChangeListener
        {
            /// <summary>
            /// One entry per callback, in arrival order, as the kind of callback followed by the
            /// subject.
            /// </summary>
            public readonly List<string> Heard = new List<string>();

            public bool DistributionCreated(DistributionCreate create)
            {
                Heard.Add("created " + create.Created.Subject);
                return true;
            }

            public bool DistributionUpdated(DistributionUpdate update)
            {
                Heard.Add("updated " + update.NotEmptySubject);
                return true;
            }

            public void DistributionError(IDistribution distribution)
            {
                // The " (server)" suffix appears only when the error is a ServerError, so the
                // queue test can tell the server's refusal apart from a local failure.
                Heard.Add("error " + distribution.NotEmptySubject + (distribution.Error is ServerError ? " (server)" : ""));
            }

            public bool DistributionDeleted(IDistribution distribution)
            {
                Heard.Add("deleted " + distribution.NotEmptySubject);
                return true;
            }

            public void ServerChanged()
            {
            }
        }

        /// <summary>
        /// As the Transfer Manager's context joins the distribution system: distributions
        /// the add-in queues are sent by the background processors with CreateDistribution2; the
        /// listener hears of each once, of the sent one as created, of one the server refuses as
        /// an error (the server's, as the add-in reads it).
        /// </summary>
        [Fact]
        public void DistributionsQueuedByTheAddinAreSentInTheBackground()
        {
            new Run().DistributionsQueuedByTheAddinAreSentInTheBackground();
        }

        /// <summary>
        /// The mail add-in's process has no Transfer Manager types: its proxy hands the add-in's
        /// listener an edited distribution's update with the core info it holds; a listener that
        /// fails leaves the failed task reported once (Failed, not back to ERROR).
        /// </summary>
        [Fact]
        public void TheAddinHearsOfAnEditedDistributionInCoreTypesAndAFailedTaskIsReportedOnce()
        {
            FailingAddin addin = new FailingAddin();
            // OwnInfo wraps the core info in a subclass the add-in's process does not have, so the
            // check below shows that the proxy passes on a plain DistributionInfo.
            DistributionUpdate update = new DistributionUpdate(new OwnInfo(new DistributionInfo(ServerKeys.Default,
                new NORSALIODistributionData { DistributionID = 3, Subject = "Q4 figures" })));
            update.Error = new Exception("refused");

            // FailingAddin is handed to the proxy next to its name; its GetObject returns itself
            // for any name, so whatever the proxy looks up lands on
            // FailingAddin.DistributionError, which records the update and throws.
            new ErrorDistributionTaskVisitor(new DistributionListenerProxy("DistributionListener", null, addin, null), null).Visit(update);

            Assert.Equal(typeof(DistributionInfo), addin.Heard.Info.GetType());
            // Even though the listener threw, the task ends as Failed and is not put back to
            // ERROR, so it is not reported again.
            Assert.Equal(DistributionStatus.Failed, update.Status);
        }

        /// <summary>A program's own kind of info, as the Transfer Manager's SentDistribution.</summary>
        [Serializable]
        private class OwnInfo : DistributionInfoHolder
        {
            public OwnInfo(DistributionInfo info) : base(info) { }
        }

        /// <summary>The add-in's remote listener, which hears of the error and then fails.</summary>
        private class FailingAddin : AddinListener, IDistributionListener, NORSALIO.Common.Remoting.IRemoteObjectLocator
        {
            public DistributionUpdate Heard;

            public T GetObject<T>(string name)
            {
                // Casting through object compiles for any T; a T this class does not implement
                // throws InvalidCastException.
                return (T)(object)this;
            }

            /// <summary>
            /// The new modifier hides AddinListener's method, and because the class lists
            /// IDistributionListener again, calls made through that interface reach this method
            /// instead of the recording one.
            /// </summary>
            public new void DistributionError(IDistribution distribution)
            {
                Heard = (DistributionUpdate)distribution;
                throw new InvalidOperationException("the add-in failed");
            }
        }

        [Fact]
        public void SentThruFolderListsExpiresDeletesAndRefreshes()
        {
            new Run().SentThruFolderListsExpiresDeletesAndRefreshes();
        }
    }

    /// <summary>The jobs as the program runs them.</summary>
    public class Run
    {
        public void DistributionsQueuedByTheAddinAreSentInTheBackground()
        {
            using (SignedInService signedIn = new SignedInService())
            {
                IFTHWebService service = signedIn.Service;
                // The folder the distributions attach; the last checks confirm the sent one was
                // filed under it.
                NORSALIOFolderData reports = service.CreateFolder(signedIn.Home.FolderID, "Reports");

                SentThruJobsTests.AddinListener listener = new SentThruJobsTests.AddinListener();
                DistributionQueue queue = new DistributionQueue();
                DistributionManager manager = new DistributionManager(queue);
                PendingDistributionTaskVisitor pending = new PendingDistributionTaskVisitor(listener, signedIn.Factory, new AttachmentValidator());
                DistributionProcessor errors = new DistributionProcessor(queue, DistributionStatus.ERROR, new ErrorDistributionTaskVisitor(listener, listener));
                // The processors are chained by their constructor arguments: PENDING is given the
                // pending visitor and the WAITING processor, and WAITING is given the same visitor
                // and the ERROR processor, whose visitor reports to the listener.
                DistributionProcessor waiting = new DistributionProcessor(queue, DistributionStatus.WAITING, pending, errors);
                DistributionSystem system = new DistributionSystem(manager, new DistributionProcessor(queue, DistributionStatus.PENDING, pending, waiting), listener, queue);
                system.Uploader = new DistributionProcessor(queue, DistributionStatus.NOT_UPLOADED,
                    new NotUploadedDistributionTaskVisitor(null, new AttachmentValidator()));
                // Init runs before any distribution is created, and Shutdown in the finally stops
                // the processors even when a wait or a create throws.
                system.Init();
                try
                {
                    manager.CreateDistribution(Info(signedIn.Server, "Q3 figures", "bob@example.org", reports));
                    // Unlike the first, this address is not well formed; the test expects the
                    // server to refuse it.
                    manager.CreateDistribution(Info(signedIn.Server, "Old figures", "bob at example", reports));
                    // Waits up to the default 20 s for both callbacks; Pump gives up silently, so
                    // a timeout shows up as a failed assertion below.
                    Pump(delegate { return listener.Heard.Count >= 2; });
                    // The failed one is reported once, not on every tick of its processor.
                    Pump(delegate { return false; }, 2500);
                }
                finally
                {
                    system.Shutdown();
                }

                Assert.Equal(new[] { "created Q3 figures", "error Old figures (server)" }, listener.Heard.ToArray());
                NORSALIODistributionData[] sent = service.GetDistributions(0, 10);
                Assert.Single(sent);
                Assert.Equal("Q3 figures", sent[0].Subject);
                Assert.Equal(reports.FolderID, service.GetDistributionFolders(sent[0].DistributionID)[0].FolderID);
                // The refused distribution stays in the queue with the Failed status.
                Assert.Equal(DistributionStatus.Failed, queue.FindAll(DistributionStatus.Failed)[0].Status);
            }
        }

        /// <summary>
        /// As the Transfer Manager's context joins the "Sent Thru" folder: Expire Now of the
        /// folder's context menu and the Del key, once confirmed, and Refresh reach the server and
        /// the list.
        /// </summary>
        public void SentThruFolderListsExpiresDeletesAndRefreshes()
        {
            RegistryKey connections = Registry.CurrentUser.CreateSubKey(@"Software\THRU\Client\Connections");
            // Read before anything runs, so the finally can put back the user's default
            // connection, or delete the value if there was none.
            object previousDefault = connections.GetValue("DefaultServer");
            ConnectionParameters cp = null;
            using (LocalServer server = new LocalServer())
            using (TransferManagerStartup startup = new TransferManagerStartup())
            using (Form window = new Form())
            {
                try
                {
                    // Only the context is built here, not Init or ShowInitialForm, so the test's
                    // own window hosts the Sent Thru folder.
                    startup.InitSpringContext();
                    // cp is assigned only after the context is built, so if setup fails earlier
                    // the finally skips the subkey deletion.
                    cp = new ConnectionParameters(server.SiteUrl, LocalServer.User, LocalServer.Password);
                    ((ICPRegistry)startup.TmContext.GetObject("CPRegistry")).UpdateConnectionParameters(ServerKeys.Default, cp);
                    IFTHWebService service = ((IFTHWebServiceFactory)startup.TmContext.GetObject("WebServiceFactory")).CreateSilentWebService(ServerKeys.Default);
                    Send(service, "Q1 figures");
                    Send(service, "Q2 figures");

                    ISentThruFolderController controller = (ISentThruFolderController)startup.TmContext.GetObject("SentThruFolderController");
                    DistributionFolder folder = new DistributionFolder();
                    window.Controls.Add(folder);
                    window.Show();
                    folder.Init(controller, (ISynchronizeInvoke)startup.TmContext.GetObject("GuiThreadInvoker"), startup.UserMessage,
                        (IDistributionCacheController<ISentDistribution>)startup.TmContext.GetObject("DistributionCacheController"));
                    IDistributionsViewController list = (IDistributionsViewController)startup.TmContext.GetObject("DistributionsViewController");
                    // Waits until both distributions are listed and one is active; Expire Now then
                    // acts on that active one.
                    Pump(delegate { return list.ListView.Items.Length == 2 && list.ActiveDistro != null; });

                    ISentDistribution active = list.ActiveDistro;
                    // Set up before the click, because the click opens a modal confirmation and
                    // does not return until it closes; the timer's ticks run inside that modal
                    // loop.
                    Answer(DialogResult.Yes);
                    Click(list.ListView.ContextMenu, "E&xpire Now");
                    Pump(delegate { return active.IsExpired; });
                    Assert.True(service.GetDistribution(active.Id).IsExpired);

                    Answer(DialogResult.Yes);
                    // A new Answer is needed because each one answers a single box and then
                    // disposes its timer.
                    controller.Actions.AcceptShortcut(new KeyEventArgs(Keys.Delete));
                    Pump(delegate { return list.ListView.Items.Length == 1; });
                    Assert.Single(service.GetDistributions(0, 10));

                    // Created on the server only, so the list shows it only after Refresh.
                    Send(service, "Q3 figures");
                    Click(list.ListView.ContextMenu, "&Refresh Sent Thru List");
                    Pump(delegate { return list.ListView.Items.Length == 2; });
                    Assert.Equal(2, list.ListView.Items.Length);
                }
                finally
                {
                    // Removes the connection's subkey named by ServerKey(cp), then restores the
                    // previous DefaultServer value.
                    if (cp != null) connections.DeleteSubKeyTree(new ServerKey(cp).ToString(), false);
                    if (previousDefault == null)
                        connections.DeleteValue("DefaultServer", false);
                    else
                        connections.SetValue("DefaultServer", previousDefault);
                }
            }
        }

        private static void Send(IFTHWebService service, string subject)
        {
            service.CreateDistribution2(subject, "See the figures.", "", "", DateTime.UtcNow.AddDays(7), false, false,
                new[] { "bob@example.org" }, new string[0], new string[0], new int[0], new int[0]);
        }

        /// <summary>Answers the next message box, a confirmation, as the user does.</summary>
        private static void Answer(DialogResult answer)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                    if (form.GetType().Name.Contains("MessageBox"))
                    {
                        // The timer is disposed before the box is closed, so only the first
                        // message box found is answered; setting DialogResult closes the modal
                        // form.
                        timer.Dispose();
                        form.DialogResult = answer;
                        return;
                    }
            };
            timer.Start();
        }

        /// <summary>Opens the context menu as a right click does, and clicks its item.</summary>
        private static void Click(ContextMenu menu, string text)
        {
            // Invoking the non-public OnPopup runs the menu's Popup handlers as a right click
            // would, before the items are searched. Every item whose text matches, including its &
            // access-key mark, is clicked; if none matches, nothing happens and the following Pump
            // times out.
            typeof(ContextMenu).GetMethod("OnPopup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { EventArgs.Empty });
            foreach (MenuItem item in menu.MenuItems)
                if (item.Text == text)
                    item.PerformClick();
        }

        private static CreateDistributionInfo Info(IServerKey server, string subject, string to, NORSALIOFolderData folder)
        {
            // Builds the add-in's request: one To address, an expiry seven days out, and the
            // folder attached by name and id.
            return new CreateDistributionInfo(server, new RecipientAddresses(new[] { to }, null, null),
                subject, "See the folder.", UniversalDateTime.Now + TimeSpan.FromDays(7), false, "", "",
                new List<IAttachment> { new RemoteAttachment(FileFolderType.Folder, folder.Name, folder.FolderID) }, -1);
        }

        /// <summary>Runs the GUI thread's messages (the processors' timers) until done or the time is up.</summary>
        private static void Pump(Func<bool> done, int milliseconds = 20000)
        {
            // The condition is checked before each round, so one that already holds returns at
            // once. Each round runs pending messages, including the processors' timer ticks, then
            // sleeps 20 ms.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
