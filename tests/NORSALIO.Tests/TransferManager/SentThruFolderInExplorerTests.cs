/*
 * Tests of the Sent Thru folder drive the running Transfer Manager on its window thread:
 * distributions are created straight through the web service, the explorer navigates to the
 * folder, and the tests then poll the DistributionsViewController's list rows through Row and
 * Until until the interface catches up. The tests share the program's context objects,
 * distribution cache and scheduler, so each leaves what it changed as it found it, and cached
 * lists are invalidated after the folder opens. One test serves a listener over an IPC remoting
 * channel and undoes the registration in finally. The recursive Find, Item and Nodes helpers
 * search the control, menu and tree hierarchies depth-first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Windows.Forms;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Utils;
using NORSALIO.Browser.View;
using NORSALIO.Common;
using NORSALIO.Common.BugReport;
using NORSALIO.Common.Distribution;
using NORSALIO.Distribution;
using NORSALIO.Distribution.Processing;
using NORSALIO.Tests.Server;
using NORSALIO.TransferManager.Distribution;
using NORSALIO.TransferManager.Distribution.Cache;
using NORSALIO.TransferManager.Explorer;
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru;
using NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails;
using NORSALIO.WS;
using Xunit;

namespace NORSALIO.Tests.TransferManager
{
    /// <summary>
    /// The "Sent Thru" folder in the explorer of the running Transfer Manager.
    /// </summary>
    [Collection(RunningTransferManager.Collection)]
    public class SentThruFolderInExplorerTests
    {
        /// <summary>
        /// Once logged in, the explorer's model holds the "Sent Thru" folder; opening it
        /// shows the folder's control in place of the files list, listing the server's
        /// distributions; the editor of one names it in its title, and details saved from it (a
        /// recipient added) reach the server, and the list shows them.
        /// </summary>
        [Fact]
        public void SentThruFolderShowsTheDistributionsAndTheSavedDetails()
        {
            RunningTransferManager.AsTheWindowThread(delegate
            {
                IExplorerMediator explorer = (IExplorerMediator)RunningTransferManager.Tm.TmContext.GetObject("ExplorerMediator");
                IFTHWebService service = RunningTransferManager.Service;
                // Created on the server rather than through the explorer, so the list shows it
                // only once the folder's contents come from the server; it expires seven days from
                // now.
                service.CreateDistribution2("Q4 figures", "See the figures.", "", "", DateTime.UtcNow.AddDays(7), false, false,
                    new[] { "bob@example.org" }, new string[0], new string[0], new int[0], new int[0]);

                // The folder appears in the model only after login has filled it, so Until polls
                // until Find returns non-null.
                SentThruFolder sentThru = Until(() => SentThruFolder.Find(explorer.Model));
                // As the explorer asks when the tree selects the folder: it has no server permission.
                Has read = Has.Permission(NORSALIOPermissions.READ);
                sentThru.Accept(read);
                Assert.False(read.Yes);
                explorer.Browser.Navigate(sentThru);
                // Navigating swaps in the folder's own control; waiting for a DistributionFolder
                // inside the main form shows that the swap happened.
                Control view = Until(() => Find<DistributionFolder>((Form)explorer.MainForm));
                // Another test may have opened the folder first: its list is reloaded.
                ((IDistributionCacheInvalidate)RunningTransferManager.Tm.TmContext.GetObject("DistributionCacheController")).Invalidate();
                IDistributionsViewController list = (IDistributionsViewController)RunningTransferManager.Tm.TmContext.GetObject("DistributionsViewController");
                // Row matches the text in any column, so the subject alone is enough to find the
                // distribution.
                ISentDistribution q4 = Until(() => Row(list, "Q4 figures"));
                Assert.True(view.Visible);
                // The control named listView is the files list, which must be hidden while the
                // folder's control is shown.
                Assert.False(Find<ListView>((Form)explorer.MainForm, "listView").Visible);

                Assert.True(q4.Edit());
                // Edit gives back only a bool, so the editor is picked out from the open forms by
                // its type.
                Form editor = Until(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is EditDistributionDetailsForm));
                // Both dates use the "d" short date format of their UTC values, so the expected
                // title is built from the distribution's own dates rather than fixed text.
                Assert.Equal("Q4 figures - Subject: Q4 figures, created: " + q4.DateSent.UniversalTime.ToString("d")
                    + ", expiration: " + q4.DateExpires.UniversalTime.ToString("d"), editor.Text);
                // The new recipient goes in as a local modification, with the expiry passed back
                // as it was, so only the recipients differ.
                q4.UpdateLocalModifications(new RecipientAddresses(new[] { "carol@example.org" }, null, null), THRURecipients.Empty,
                    new List<IAttachment>(), q4.DateExpires);
                // Clicking the editor's own menu item runs the form's save path, not just the
                // model's.
                Item(editor.MainMenuStrip.Items, "&Save Thru and Close").PerformClick();

                Until(() => Row(list, "carol@example.org"));
                // The row showing the address is awaited first; the server is then asked directly,
                // so both the list and the stored distribution are checked.
                Assert.Contains("carol@example.org", service.GetDistribution(q4.Id).ToRecipients.Select(r => r.Email));
            });
        }

        /// <summary>
        /// The explorer starts the Sent Thru scheduler: on its interval (shortened here) the list
        /// reloads and shows a distribution sent from elsewhere.
        /// </summary>
        [Fact]
        public void SentThruListReloadsOnTheSchedulersInterval()
        {
            RunningTransferManager.AsTheWindowThread(delegate
            {
                IExplorerMediator explorer = (IExplorerMediator)RunningTransferManager.Tm.TmContext.GetObject("ExplorerMediator");
                IDistributionsViewController list = (IDistributionsViewController)RunningTransferManager.Tm.TmContext.GetObject("DistributionsViewController");
                Scheduler scheduler = (Scheduler)RunningTransferManager.Tm.TmContext.GetObject("SentThruScheduler");
                // The folder is opened and its list loaded first, so the distribution sent next
                // can show up only through a reload.
                SentAndListed(explorer, list, "Sent before");
                Send("Sent elsewhere");
                // The scheduler is shared with the other tests, so its interval is kept here and
                // put back in finally even if the wait fails.
                long interval = scheduler.Interval;
                scheduler.Interval = 300;
                try
                {
                    Until(() => Row(list, "Sent elsewhere"));
                }
                finally
                {
                    scheduler.Interval = interval;
                }
            });
        }

        /// <summary>
        /// While a mail add-in listens (its remote "DistributionListener" on the add-in's channel)
        /// and its listener fails, a changed expiry saved from the editor still reaches the
        /// Transfer Manager's own list.
        /// </summary>
        [Fact]
        public void SavedExpiryReachesTheListWhileAFailingAddinListens()
        {
            RunningTransferManager.AsTheWindowThread(delegate
            {
                IDistributionsViewController list = (IDistributionsViewController)RunningTransferManager.Tm.TmContext.GetObject("DistributionsViewController");
                ISentDistribution q2 = SentAndListed((IExplorerMediator)RunningTransferManager.Tm.TmContext.GetObject("ExplorerMediator"), list, "Q2 plan");
                // Registering an IpcChannel under this portName makes this process answer remoting
                // calls on that port.
                IChannel channel = new IpcChannel(new Hashtable { { "portName", "GARNOZA_OL_PLUGIN" }, { "name", "addin" } }, null, null);
                ChannelServices.RegisterChannel(channel, false);
                FailingAddin addin = new FailingAddin();
                // The object URI ends with Product.Version, so only a caller using the same
                // version string finds this listener.
                RemotingServices.Marshal(addin, "DistributionListener" + Product.Version);
                Form editor = null;
                try
                {
                    // Two days past the current expiry's date; the later check compares dates
                    // only, so the time of day plays no part.
                    DateTime later = q2.DateExpires.UniversalTime.Date.AddDays(2);
                    Assert.True(q2.Edit());
                    editor = Until(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is EditDistributionDetailsForm));
                    q2.UpdateLocalModifications(new RecipientAddresses(new string[0], null, null), THRURecipients.Empty,
                        new List<IAttachment>(), new UniversalDateTime(later, false));
                    Item(editor.MainMenuStrip.Items, "&Save Thru and Close").PerformClick();

                    // Heard being set shows the update was passed to the add-in and threw before
                    // the list is checked.
                    Until(() => addin.Heard);
                    // Until takes only class types, so the date check is turned into the list or
                    // null.
                    Until(() => Row(list, "Q2 plan").DateExpires.UniversalTime.Date == later ? list : null);
                }
                finally
                {
                    // Gone for good, so that the next test finds only its own editor.
                    if (editor != null) editor.Dispose();
                    // Both undone in finally, so later tests find no listener on this channel.
                    RemotingServices.Disconnect(addin);
                    ChannelServices.UnregisterChannel(channel);
                }
            });
        }

        /// <summary>The mail add-in's remote listener, which takes only new distributions.</summary>
        private class FailingAddin : MarshalByRefObject, IDistributionListener
        {
            /// <summary>
            /// A string rather than a bool so that Until, which needs a class type, can wait on it;
            /// null until an update arrives.
            /// </summary>
            public string Heard;

            public bool DistributionCreated(DistributionCreate create) { return true; }

            /// <summary>
            /// Records the call before throwing, so the test can see that the update reached it
            /// even though the call failed.
            /// </summary>
            public bool DistributionUpdated(DistributionUpdate update)
            {
                Heard = "updated";
                throw new ArgumentException("Only DistributionCreate task expected.");
            }

            public void DistributionError(IDistribution distribution) { }

            public bool DistributionDeleted(IDistribution distribution) { return true; }
        }

        /// <summary>
        /// Edit > Move To Folder, ended with Move, moves the folder on the server and leaves the
        /// explorer free: the Sent Thru folder then opens with no error report.
        /// </summary>
        [Fact]
        public void AfterMoveToFolderTheSentThruFolderOpens()
        {
            RunningTransferManager.AsTheWindowThread(delegate
            {
                IExplorerMediator explorer = (IExplorerMediator)RunningTransferManager.Tm.TmContext.GetObject("ExplorerMediator");
                IFTHWebService service = RunningTransferManager.Service;
                // The home folder is the one named after the test user directly under the server's
                // root folder.
                NORSALIOFolderData home = service.GetFolderByName(service.GetRootFolder().FolderID, LocalServer.User);
                service.CreateFolder(home.FolderID, "Move me");
                NORSALIOFolderData target = service.CreateFolder(home.FolderID, "Target");
                Form window = (Form)explorer.MainForm;
                ListView files = Find<ListView>(window, "listView");
                IModel model = explorer.Model;
                // Looks for the user's folder among the model root's grandchildren; a null child
                // list, as before loading, counts as empty.
                IFolder homeFolder = (IFolder)Until(() => ((IEnumerable<IModelEntry>)model.GetChildren(model.Root) ?? Enumerable.Empty<IModelEntry>())
                    .SelectMany(f => (IEnumerable<IModelEntry>)model.GetChildren(f) ?? Enumerable.Empty<IModelEntry>()).FirstOrDefault(e => e.Name == LocalServer.User));
                // The explorer's own first navigation, once logged in, may come after this one.
                DateTime again = DateTime.MinValue;
                Func<ListViewItem> moveMe = () => files.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == "Move me");
                Until(() =>
                {
                    ListViewItem item = moveMe();
                    // Navigates again, with a refresh once there, while the item is missing; again
                    // limits this to once every three seconds so the polls don't pile up
                    // navigations.
                    if (item == null && DateTime.Now > again) explorer.Browser.Navigate(homeFolder, args => explorer.Browser.Refresh(homeFolder));
                    if (DateTime.Now > again) again = DateTime.Now.AddSeconds(3);
                    return item;
                }).Selected = true;
                files.Focus();
                // Searches only the items one level under each top menu.
                MenuItem move = window.Menu.MenuItems.Cast<MenuItem>().SelectMany(m => m.MenuItems.Cast<MenuItem>()).First(m => m.Text == "&Move To Folder...");
                // A refresh still under way may fill the list anew after the pick: the user picks again.
                Until(() =>
                {
                    ListViewItem item = moveMe();
                    if (!move.Enabled && item != null) item.Selected = true;
                    return move.Enabled ? move : null;
                });
                List<string> reports = new List<string>();
                // PerformClick shows the folders dialog modally, so this timer plays the user; its
                // ticks run in the modal dialog's message loop.
                Timer user = new Timer { Interval = 200 };
                user.Tick += delegate
                {
                    FoldersDialog dialog = Application.OpenForms.OfType<FoldersDialog>().FirstOrDefault(f => f.Visible);
                    // Nodes flattens the whole tree, so Target is found at any depth.
                    if (dialog != null) dialog.FoldersTree.SelectedNode = Nodes(dialog.FoldersTree.Nodes).FirstOrDefault(n => n.Text == "Target");
                    // OK is pressed only once it is enabled, after Target has been selected.
                    if (dialog != null && dialog.OkButton.Enabled) dialog.OkButton.PerformClick();
                    // Each error report is noted and closed so the modal loop can't hang the test;
                    // the check at the end then fails on it.
                    foreach (Form report in Application.OpenForms.OfType<ViewAndEmailReportDialog>().ToList())
                    {
                        reports.Add(report.Text);
                        report.Close();
                    }
                };
                user.Start();
                try
                {
                    move.PerformClick();
                    // Target was created empty, so after the move its first subfolder must be Move
                    // me.
                    Assert.Equal("Move me", service.GetFolders(target.FolderID, 0, 10)[0].Name);
                    explorer.Browser.Navigate(Until(() => SentThruFolder.Find(explorer.Model)));
                    Until(() => Find<DistributionFolder>(window));
                    // Keeps pumping messages for two seconds so that an error report raised late
                    // by opening the folder still reaches the timer.
                    for (DateTime end = DateTime.Now.AddSeconds(2); DateTime.Now < end; System.Threading.Thread.Sleep(50)) Application.DoEvents();
                }
                finally
                {
                    // Disposing the timer stops its ticks, even when an assertion above has
                    // failed.
                    user.Dispose();
                }
                Assert.Empty(reports);
            });
        }

        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            // Each node comes before its children, depth first.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
        }

        /// <summary>A distribution sent from elsewhere, listed in the Sent Thru folder opened anew.</summary>
        private static ISentDistribution SentAndListed(IExplorerMediator explorer, IDistributionsViewController list, string subject)
        {
            // Opening the folder and invalidating the cache forces a fresh list, so the new
            // distribution appears whether or not an earlier test had the folder open.
            Send(subject);
            explorer.Browser.Navigate(Until(() => SentThruFolder.Find(explorer.Model)));
            Until(() => Find<DistributionFolder>((Form)explorer.MainForm));
            ((IDistributionCacheInvalidate)RunningTransferManager.Tm.TmContext.GetObject("DistributionCacheController")).Invalidate();
            return Until(() => Row(list, subject));
        }

        private static void Send(string subject)
        {
            // Same server call as the first test, with an empty body and one recipient, expiring
            // in seven days.
            RunningTransferManager.Service.CreateDistribution2(subject, "", "", "", DateTime.UtcNow.AddDays(7), false, false,
                new[] { "bob@example.org" }, new string[0], new string[0], new int[0], new int[0]);
        }

        private static ToolStripMenuItem Item(ToolStripItemCollection items, string text)
        {
            // Items that are not ToolStripMenuItem, such as separators, are skipped; the search
            // goes depth-first through DropDownItems and gives null when nothing matches.
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                if (item.Text == text) return item;
                ToolStripMenuItem found = Item(item.DropDownItems, text);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>The distribution of the list's row that shows the text.</summary>
        private static ISentDistribution Row(IDistributionsViewController list, string text)
        {
            // Any column containing the text counts; the first matching row in list order wins,
            // and the row's Tag holds its distribution.
            return list.ListView.Items.Where(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(sub => sub.Text.Contains(text)))
                .Select(item => (ISentDistribution)item.Tag).FirstOrDefault();
        }

        private static T Find<T>(Control parent, string name = null) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                // With no name given, the first control of type T found depth-first is returned;
                // null if none is found.
                if (child is T && (name == null || child.Name == name)) return (T)child;
                T found = Find<T>(child, name);
                if (found != null) return found;
            }
            return null;
        }

        private static T Until<T>(Func<T> condition) where T : class
        {
            // Forwards to the shared helper so calls in this class read shorter.
            return RunningTransferManager.Until(condition);
        }
    }
}
