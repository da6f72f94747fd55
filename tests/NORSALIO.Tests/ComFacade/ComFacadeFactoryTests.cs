/*
 * Drives the COM facade's factory through a shared FacadeHost fixture that supplies the factory,
 * the local server and a GUI thread. Each test gets an attachments processor, distribution sender,
 * notifier, queue sync or options controller from host.Factory and checks what it does. Modal
 * dialogs and message boxes are worked by WinForms timers whose ticks run from the modal loop
 * while the blocking call waits. Calls into the add-in or the Transfer Manager go through
 * RemoteObjectLocator, and the Listener records callbacks as strings in arrival order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using log4net.Appender;
using log4net.Config;
using NORSALIO.ComFacade;
using NORSALIO.Common;
using NORSALIO.Common.Remoting;
using NORSALIO.Distribution;
using NORSALIO.Distribution.Processing;
using NORSALIO.Distribution.Queue;
using NORSALIO.Platform;
using NORSALIO.Tests.Server;
using NORSALIO.WS;
using Xunit;
using DistributionAttachment = NORSALIO.Common.Distribution.IAttachment;
using RemoteAttachment = NORSALIO.Common.Distribution.RemoteAttachment;

namespace NORSALIO.Tests.ComFacade
{
    /// <summary>
    /// Each job of the COM facade, called through the factory the Notes side created.
    /// </summary>
    public class ComFacadeFactoryTests : IClassFixture<FacadeHost>
    {
        /// <summary>
        /// One FacadeHost serves every test of this class, so processors and subscriptions made by
        /// one test stay in the same factory unless removed.
        /// </summary>
        private readonly FacadeHost host;

        public ComFacadeFactoryTests(FacadeHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Builds remote file attachments with their position plus one as the third argument. For
        /// example, Remote("a.txt", "b.txt") gives a.txt with 1 and b.txt with 2.
        /// </summary>
        private static List<DistributionAttachment> Remote(params string[] names)
        {
            List<DistributionAttachment> list = new List<DistributionAttachment>();
            for (int i = 0; i < names.Length; i++)
                list.Add(new RemoteAttachment(FileFolderType.File, names[i], i + 1));
            return list;
        }

        [Fact]
        public void AttachmentsProcessorIsFoundByItsIdAndRemovesAndRestores()
        {
            IAttachmentsProcessor processor = host.Factory.GetAttachmentsProcessor();
            ((IAssignableAttachmentsProcessor)processor).SetAttachmentsAndServerKey(Remote("a.txt", "b.txt"), ServerKeys.Default);
            // The id lookup is expected to return the very same instance.
            Assert.Same(processor, host.Factory.GetAttachmentsProcessorById(processor.GetId()));

            IAttachment[] attachments = (IAttachment[])processor.GetAttachments();
            Assert.Equal("a.txt", attachments[0].GetDisplayName());
            // Removing one attachment through its own object is expected to shrink the processor's
            // list from two to one.
            attachments[0].Remove();
            Assert.Single((IAttachment[])processor.GetAttachments());
            // The state saved before the attachments were set: none.
            processor.RestoreState();
            Assert.Empty((IAttachment[])processor.GetAttachments());
            // After restoring, the processor is back on the default server key.
            Assert.Equal(ServerKeys.Serialize(ServerKeys.Default), processor.GetSerializedServerKey());

            host.Factory.RemoveAttachmentsProcessorWithId(processor.GetId());
            // Once the processor is removed, looking up its id throws KeyNotFoundException.
            Assert.Throws<KeyNotFoundException>(() => host.Factory.GetAttachmentsProcessorById(processor.GetId()));
            // Removed twice, the id is still handed out only once.
            host.Factory.RemoveAttachmentsProcessorWithId(processor.GetId());
            Assert.NotEqual(host.Factory.GetAttachmentsProcessor().GetId(), host.Factory.GetAttachmentsProcessor().GetId());
        }

        /// <summary>
        /// The attach dialog as a user works it: a single click on a file of the desktop, then
        /// Insert. A timer on the dialog's thread clicks, and closes it after ten seconds at most.
        /// </summary>
        [Fact]
        public void FileClickedInTheAttachDialogIsInserted()
        {
            // The file goes in $HOME/Desktop, which the chooser is expected to list when it opens.
            // The folder is created in case it does not exist.
            string desktop = System.IO.Path.Combine(Environment.GetEnvironmentVariable("HOME"), "Desktop");
            System.IO.Directory.CreateDirectory(desktop);
            string file = System.IO.Path.Combine(desktop, "attach-" + Guid.NewGuid().ToString("N") + ".txt");
            System.IO.File.WriteAllText(file, "report");
            IAttachmentsProcessor processor = null;
            // Starts true so the assertion fails if the selecting branch never ran to record the
            // button's state.
            bool insertEnabledBeforeClick = true;
            try
            {
                // ShowAttachDialog blocks on a modal dialog, so it runs on the host's GUI thread,
                // and the timer's ticks come from that dialog's message loop.
                host.OnGuiThread(() =>
                {
                    processor = host.Factory.GetAttachmentsProcessor();
                    Timer user = new Timer { Interval = 200 };
                    int ticks = 0;
                    user.Tick += delegate
                    {
                        // The chooser is found by its Name, and only while visible. Ticks before
                        // it appears return early and are not counted.
                        Form chooser = System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.Cast<Form>(Application.OpenForms),
                            f => f.Name == "FileChooser" && f.Visible);
                        if (chooser == null) return;
                        ListView list = (ListView)chooser.Controls.Find("filesList", true)[0];
                        Button insert = (Button)chooser.Controls.Find("insertButton", true)[0];
                        ListViewItem item = System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.Cast<ListViewItem>(list.Items),
                            i => i.Text == System.IO.Path.GetFileName(file));
                        // ticks counts only ticks with the chooser open, and the 51st closes it.
                        // Otherwise the first tick that finds the file selects it, and a later one
                        // clicks Insert once it is enabled.
                        if (++ticks > 50) chooser.Close();
                        else if (item != null && !item.Selected)
                        {
                            // Insert's state is read just before the selection, to show that it is
                            // disabled until a file is selected.
                            insertEnabledBeforeClick = insert.Enabled;
                            list.Focus();
                            item.Selected = true;
                        }
                        else if (item != null && insert.Enabled) insert.PerformClick();
                    };
                    user.Start();
                    processor.ShowAttachDialog();
                    // Disposing stops the timer once the dialog has returned, so it does not keep
                    // ticking on the GUI thread.
                    user.Dispose();
                });
                Assert.False(insertEnabledBeforeClick);
                // The attachment's display name is expected to be the local file's full path.
                Assert.Equal(file, Assert.Single((IAttachment[])processor.GetAttachments()).GetDisplayName());
            }
            finally
            {
                // Only the file is deleted; the Desktop folder, possibly created above, stays.
                System.IO.File.Delete(file);
            }
        }

        [Fact]
        public void SessionInfoNamesTheUserAndTheServer()
        {
            IAttachmentsProcessor processor = host.Factory.GetAttachmentsProcessor();
            // With an empty argument, the expected text is the test user and the server URL's
            // authority (host and any non-default port), joined by " / ".
            string info = processor.GetSessionInfoRetriever().GetUserNameAndServerURL("");
            Assert.Equal(LocalServer.User + " / " + new System.Uri(host.Server.SiteUrl).Authority, info);
        }

        private class Listener : IDistributionEventsListener
        {
            /// <summary>
            /// Each callback appends its kind and id, such as "complete item-1", so tests can check
            /// the order and parse ids back.
            /// </summary>
            public readonly List<string> Events = new List<string>();
            public void Complete(string distributionID) { Events.Add("complete " + distributionID); }
            public string FailedProcessorId;
            public void Failed(string distributionID, string attachmentsProcessorId, string associatedFolderId)
            {
                Events.Add("failed " + distributionID);
                // Kept so a test can look up the processor handed back for a failed distribution.
                FailedProcessorId = attachmentsProcessorId;
            }
            public void Deleted(string distributionID) { Events.Add("deleted " + distributionID); }
            public void CreateDistribution(string attachmentsProcessorId) { Events.Add("create " + attachmentsProcessorId); }
        }

        /// <summary>
        /// As the Transfer Manager calls the add-in: through the add-in's remoting channel.
        /// </summary>
        [Fact]
        public void TransferManagersCallsReachTheSubscribedListener()
        {
            Listener listener = new Listener();
            // The listener is subscribed through the facade's notifier, while the calls below
            // arrive over remoting through a separate RemoteObjectLocator.
            host.Factory.GetDistributionNotifier().Subscribe(listener);
            RemoteObjectLocator addin = new RemoteObjectLocator(NORSALIO.Common.Remoting.ApplicationId.NORSALIOOutlookAddIn);
            // The add-in must report Ready before its objects are used.
            Assert.Equal(AddinState.Ready, addin.GetObject<IAddin>("Addin").State);

            CreateDistributionInfo info = new CreateDistributionInfo(ServerKeys.Default, new RecipientAddresses(new[] { "bob@example.org" },
                new string[0], new string[0]), "subject", "", UniversalDateTime.Now, false, "", "", Remote("a.txt"), -1);
            info.EntryId = "item-1";
            // A created distribution with entry id item-1 is expected to reach the listener as a
            // completion.
            addin.GetObject<IDistributionListener>("DistributionListener").DistributionCreated(new DistributionCreate(info));
            // Asking the add-in for a new distribution is expected to create a processor holding
            // b.txt and report its id through CreateDistribution.
            addin.GetObject<IAddin>("Addin").CreateNewDistribution(Remote("b.txt"), ServerKeys.Default);
            // The asserts read the events right after these calls, so the events are expected to
            // be delivered before the remote calls return.
            host.Factory.GetDistributionNotifier().Unsubscribe(listener);

            Assert.Equal("complete item-1", listener.Events[0]);
            // The second event is "create <id>", and cutting off the prefix leaves the processor
            // id.
            string processorId = listener.Events[1].Substring("create ".Length);
            IAttachment[] attachments = (IAttachment[])host.Factory.GetAttachmentsProcessorById(processorId).GetAttachments();
            Assert.Equal("b.txt", attachments[0].GetDisplayName());
        }

        /// <summary>
        /// A failed distribution comes back with a new processor that holds its attachments, so
        /// the client can restore them.
        /// </summary>
        [Fact]
        public void FailedDistributionGivesAProcessorWithItsAttachments()
        {
            Listener listener = new Listener();
            host.Factory.GetDistributionNotifier().Subscribe(listener);
            CreateDistributionInfo info = new CreateDistributionInfo(ServerKeys.Default, new RecipientAddresses(new[] { "bob@example.org" },
                new string[0], new string[0]), "subject", "", UniversalDateTime.Now, false, "", "", Remote("c.txt"), -1);
            info.EntryId = "item-3";
            DistributionCreate failed = new DistributionCreate(info);
            // Setting Error makes this a failed distribution, and it is reported through
            // DistributionError below.
            failed.Error = new NORSALIO.WS.Exceptions.UserNotLoggedInException();
            new RemoteObjectLocator(NORSALIO.Common.Remoting.ApplicationId.NORSALIOOutlookAddIn)
                .GetObject<IDistributionListener>("DistributionListener").DistributionError(failed);
            host.Factory.GetDistributionNotifier().Unsubscribe(listener);

            // Only the failure is reported: there is no completion and no create event.
            Assert.Equal(new[] { "failed item-3" }, listener.Events.ToArray());
            // The id passed to Failed resolves to a processor holding c.txt.
            Assert.Equal("c.txt", ((IAttachment[])host.Factory.GetAttachmentsProcessorById(listener.FailedProcessorId).GetAttachments())[0].GetDisplayName());
        }

        /// <summary>
        /// The Transfer Manager as the user starts it (/TM /TRAY), once its remote state monitor
        /// reports ready (30 seconds at most). Its output is read and dropped. It is installed in a
        /// machine registry of its own (Mono's store in the folder given): its THRU.config names the
        /// local server, and no installation path that another run sets can hand it another one.
        /// </summary>
        private System.Diagnostics.Process StartTransferManager(string machineRegistry)
        {
            // Mono's registry store keeps each key as a folder holding a values.xml, so this path
            // is LocalMachine\software\thru\client inside the private store.
            string key = System.IO.Path.Combine(machineRegistry, "LocalMachine", "software", "thru", "client");
            System.IO.Directory.CreateDirectory(key);
            // THRU.config goes into the folder that InstallationPath names below, with
            // THRUServerUrl set to the local server's site.
            System.IO.File.WriteAllText(System.IO.Path.Combine(machineRegistry, "THRU.config"),
                "[THRUConfiguration]\nTHRUServerUrl=" + host.Server.SiteUrl + "\n");
            // Writes one string value, InstallationPath, which equals the registry folder itself.
            System.IO.File.WriteAllText(System.IO.Path.Combine(key, "values.xml"), new System.Xml.Linq.XElement("values",
                new System.Xml.Linq.XElement("value", new System.Xml.Linq.XAttribute("name", "InstallationPath"),
                    new System.Xml.Linq.XAttribute("type", "string"), machineRegistry)).ToString());
            // The built TransferManager.exe runs under mono, and the quotes keep a path with
            // spaces as one argument.
            System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo("mono", "\"" +
                LocalServer.BuiltProgram("008_NORSALIOTransferManager", "TransferManager.exe") + "\" /TM /TRAY");
            // MONO_REGISTRY_PATH points the child's Mono registry at the private store.
            info.EnvironmentVariables["MONO_REGISTRY_PATH"] = machineRegistry;
            info.UseShellExecute = false;
            // Both streams are redirected and read asynchronously with no handler attached, so a
            // full pipe cannot stall the child.
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            System.Diagnostics.Process tm = System.Diagnostics.Process.Start(info);
            tm.BeginOutputReadLine();
            tm.BeginErrorReadLine();
            RemoteObjectLocator locator = new RemoteObjectLocator(NORSALIO.Common.Remoting.ApplicationId.TransferManager);
            // Until the remoting channel is up, the call throws RemotingException, which here only
            // means trying again after the sleep.
            for (int i = 0; i < 60; i++)
            {
                try
                {
                    if (locator.GetObject<IRemoteStateMonitor>("State").Ready()) return tm;
                }
                catch (System.Runtime.Remoting.RemotingException)
                {
                }
                System.Threading.Thread.Sleep(500);
            }
            // After the last try the process is returned anyway, and the caller goes on whether or
            // not it reported ready.
            return tm;
        }

        /// <summary>
        /// Sending hands the distribution to the running Transfer Manager, which creates it on the
        /// server and reports the completion to the subscribed listener.
        /// </summary>
        [Fact]
        public void SentDistributionIsCreatedByTheTransferManager()
        {
            // A fresh temp folder for each run holds the private registry and config, and the
            // finally block removes it.
            string machineRegistry = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "tm-registry-" + Guid.NewGuid().ToString("N"));
            using (System.Diagnostics.Process tm = StartTransferManager(machineRegistry))
            {
                try
                {
                    Listener listener = new Listener();
                    host.Factory.GetDistributionNotifier().Subscribe(listener);
                    IAttachmentsProcessor processor = host.Factory.GetAttachmentsProcessor();
                    bool sent = false;
                    // SendDistribution may show message boxes, so it runs on the GUI thread inside
                    // MessageShownBy, which closes each modal form. The captions and log are
                    // dropped, and only the result is kept.
                    host.OnGuiThread(() => MessageShownBy(() => host.Factory.GetDistributionSender().SendDistribution("item-tm",
                        new[] { "bob@example.org" }, new string[0], new string[0], "subject", "<html><body>Hi</body></html>",
                        false, "", true, "", DateTime.Today.AddDays(3).ToString(), processor.GetSerializedServerKey(), "",
                        processor.GetAttachments()), out sent));
                    // Waits up to 120 × 500 ms, one minute, for the first listener event, since
                    // the Transfer Manager does the creation on its own.
                    for (int i = 0; i < 120 && listener.Events.Count == 0; i++) System.Threading.Thread.Sleep(500);
                    host.Factory.GetDistributionNotifier().Unsubscribe(listener);

                    Assert.True(sent);
                    Assert.Equal(new[] { "complete item-tm" }, listener.Events.ToArray());
                }
                finally
                {
                    // The process is killed only if still running, then awaited so it has exited
                    // before its registry folder is deleted.
                    if (!tm.HasExited) tm.Kill();
                    tm.WaitForExit();
                    if (System.IO.Directory.Exists(machineRegistry)) System.IO.Directory.Delete(machineRegistry, true);
                }
            }
        }

        /// <summary>
        /// Runs the call with each message box it shows closed (not confirmed). Gives the boxes'
        /// captions and what was logged: Show logs an error's text before showing it.
        /// </summary>
        private static string MessageShownBy(Func<bool> call, out bool result)
        {
            // Configures log4net with an in-memory appender so the messages logged during the call
            // can be read back.
            MemoryAppender log = new MemoryAppender();
            BasicConfigurator.Configure(log);
            List<string> captions = new List<string>();
            // A WinForms timer ticks from the calling thread's message loop, which the modal box
            // runs while the call blocks.
            Timer closer = new Timer { Interval = 200 };
            closer.Tick += delegate
            {
                // OpenForms is copied first, since closing a form changes that collection during
                // enumeration.
                foreach (Form form in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
                    if (form.Modal)
                    {
                        captions.Add(form.Text);
                        // Closing a modal form ends its ShowDialog with Cancel, not with the
                        // confirming button.
                        form.Close();
                    }
            };
            closer.Start();
            result = call();
            closer.Dispose();
            // The result is the captions one per line, a newline, then each logged message on its
            // own line. With nothing shown and nothing logged it is a single newline.
            return string.Join("\n", captions) + "\n" + string.Join("\n", System.Linq.Enumerable.Select(log.GetEvents(), e => e.RenderedMessage));
        }

        [Fact]
        public void ValidationOfABadAddressGivesTheValidatorsMessage()
        {
            IDistributionSender sender = host.Factory.GetDistributionSender();
            // A bare name with no domain is not a valid address.
            Assert.False(sender.ValidateEmail("bob"));
            IAttachmentsProcessor processor = host.Factory.GetAttachmentsProcessor();
            ((IAssignableAttachmentsProcessor)processor).SetAttachmentsAndServerKey(Remote("a.txt"), ServerKeys.Default);
            bool valid;
            // The same address in a whole distribution is expected to fail, with the validator's
            // text found among the captions or the log.
            string shown = MessageShownBy(() => sender.ValidateDistribution(new[] { "bob" }, new string[0], new string[0], "subject", "",
                false, "", DateTime.Today.AddDays(3).ToString(), ServerKeys.Serialize(ServerKeys.Default), "",
                processor.GetAttachments()), out valid);
            Assert.False(valid);
            Assert.Contains("The following email addresses are not valid", shown);
        }

        /// <summary>
        /// Without a Transfer Manager the facade reads the user's queue file, as the proxy falls
        /// back to it.
        /// </summary>
        [Fact]
        public void PostedDistributionIsFoundAndRemoved()
        {
            // The test writes into the real per-user queue file, so its bytes are saved first and
            // put back afterwards. If the file did not exist before, it is deleted again.
            string file = System.IO.Path.Combine(UserData.UserDataPath, "DistributionQueue.dat");
            byte[] previous = System.IO.File.Exists(file) ? System.IO.File.ReadAllBytes(file) : null;
            try
            {
                CreateDistributionInfo info = new CreateDistributionInfo(ServerKeys.Default, new RecipientAddresses(new[] { "bob@example.org" },
                    new string[0], new string[0]), "subject", "", UniversalDateTime.Now, false, "", "", Remote("a.txt"), -1);
                info.EntryId = "posted-1";
                // The entry is enqueued with status POSTED, and IsDistributionPosted is expected
                // to find it by its entry id.
                using (DistributionQueueLoader queue = new DistributionQueueLoader(new UserData(), "DistributionQueue.dat"))
                    queue.Enqueue(new DistributionCreate(info) { Status = DistributionStatus.POSTED });

                IDistributionQueueSync sync = host.Factory.GetDistributionQueueSync();
                Assert.True(sync.IsDistributionPosted("posted-1"));
                Assert.False(sync.IsDistributionPosted("other"));
                // Removing it by entry id makes the same query false, and Free is called when the
                // test is done with the sync.
                sync.RemovePostedDistribution("posted-1");
                Assert.False(sync.IsDistributionPosted("posted-1"));
                sync.Free();
            }
            finally
            {
                if (previous == null) System.IO.File.Delete(file);
                else System.IO.File.WriteAllBytes(file, previous);
            }
        }

        /// <summary>
        /// A local image in the body asks the user first (a warning); when it is not confirmed
        /// the distribution is not sent.
        /// </summary>
        [Fact]
        public void BodyWithALocalImageIsNotSentUnlessConfirmed()
        {
            IAttachmentsProcessor processor = host.Factory.GetAttachmentsProcessor();
            ((IAssignableAttachmentsProcessor)processor).SetAttachmentsAndServerKey(Remote("a.txt"), ServerKeys.Default);
            bool sent;
            // The body's img points at a local drive path, which brings up the warning box.
            // MessageShownBy closes that box without confirming, so sent stays false.
            string shown = MessageShownBy(() => host.Factory.GetDistributionSender().SendDistribution("item-2", new[] { "bob@example.org" },
                new string[0], new string[0], "subject", "<html><body>Hi <img src=\"C:/pic.png\"></body></html>", false, "", true, "",
                DateTime.Today.AddDays(3).ToString(), processor.GetSerializedServerKey(), "", processor.GetAttachments()), out sent);
            Assert.False(sent);
            // The captions come first in the result, so the warning's caption begins it.
            Assert.StartsWith("Warning", shown);
        }

        /// <summary>
        /// The options dialog opens on the page asked for; a timer reads the page and cancels it.
        /// </summary>
        [Fact]
        public void OptionsDialogOpensOnTheProxyPage()
        {
            string page = null;
            // Show blocks on the modal options dialog, so it runs on the GUI thread with a timer
            // that finds the dialog by its title.
            host.OnGuiThread(() =>
            {
                Timer user = new Timer { Interval = 200 };
                user.Tick += delegate
                {
                    Form dialog = System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.Cast<Form>(Application.OpenForms),
                        f => f.Text == "Options" && f.Visible);
                    if (dialog == null) return;
                    // Takes the selected tab text of the first TabControl among the dialog's
                    // direct controls, then clicks its Cancel button to close it.
                    page = System.Linq.Enumerable.First(System.Linq.Enumerable.OfType<TabControl>(dialog.Controls)).SelectedTab.Text;
                    ((Button)dialog.CancelButton).PerformClick();
                };
                user.Start();
                // Asks for the PROXY page, which is expected to be the tab titled "Proxy
                // Settings".
                host.Factory.GetOptionsDialogController().Show(NORSALIO.Config.GUI.OptionsPageKind.PROXY, true);
                user.Dispose();
            });
            Assert.Equal("Proxy Settings", page);
        }

        [Fact]
        public void UnknownFeatureGivesTheDefaultValue()
        {
            string server = ServerKeys.Serialize(ServerKeys.Default);
            // 1 << 20 is 1048576, taken here as a feature the server does not know, so the default
            // passed (true) comes back.
            Assert.True(host.Factory.GetComServerFeatures().GetFeature(server, 1 << 20, true));
        }
    }
}
