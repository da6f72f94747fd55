extern alias outlook;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.Common.Outlook;
using NORSALIO.Distribution;
using NORSALIO.WS;
using OutlookHost;
using Xunit;

namespace NORSALIO.Tests.Outlook
{
    [Collection(RunningAddin.Collection)]
    public class SentThruFolderTests
    {
        /// <summary>
        /// The Sent THRU folder's home page holds the add-in's folder view: the list shows the
        /// user's distributions from the server (through the distribution cache) and the preview
        /// pane the selected one; the explorer's Refresh and Expire buttons and the Distribution
        /// Preview Pane menu entry act on it.
        /// </summary>
        [Fact]
        public void SentThruFolderListsRefreshesAndExpiresDistributions()
        {
            IFTHWebService service = RunningAddin.Service;
            Send(service, "Q3 figures");
            var explorer = (ExplorerClass)RunningAddin.App.ActiveExplorer();
            InFolderView((page, list) =>
            {
                Assert.Equal(service.GetDistributions(0, 0).Select(d => d.Subject).OrderBy(t => t), list.Items.Select(i => ((IDistributionInfo)i.Tag).Subject).OrderBy(t => t));
                Assert.Equal(((IDistributionInfo)list.Items[0].Tag).Subject, Find<TextBox>(page).First(t => t.Name == "subject").Text);
                int shown = list.Items.Length;

                Send(service, "Q4 figures");
                Button(explorer, "Refresh").Execute();
                Assert.Equal(shown + 1, list.Items.Length);

                Select(list, "Q4 figures");
                Button(explorer, "Expire").Execute();
                Assert.True(service.GetDistributions(0, 0).Single(d => d.Subject == "Q4 figures").IsExpired);
                Assert.False(service.GetDistributions(0, 0).Single(d => d.Subject == "Q3 figures").IsExpired);

                Control pane = Find<Control>(page).Single(c => c.GetType().Name == "PreviewPane");
                bool visible = pane.Visible;
                Button(explorer, "Preview Pane").Execute();
                Assert.Equal(!visible, pane.Visible);
                Button(explorer, "Preview Pane").Execute();
                Assert.Equal(visible, pane.Visible);
            });
        }

        /// <summary>
        /// The preview pane shows a distribution's attachments the first time it is selected; while
        /// the folder is selected, the scheduler's run (the reload interval) brings in a distribution
        /// sent meanwhile.
        /// </summary>
        [Fact]
        public void SentThruPreviewShowsAttachmentsAndReloadsOnItsInterval()
        {
            IFTHWebService service = RunningAddin.Service;
            int folder = service.CreateFolder(RunningAddin.Home.FolderID, "Blueprints").FolderID;
            Send(service, "Blueprints for Bob", folder);
            InFolderView((page, list) =>
            {
                Button((ExplorerClass)RunningAddin.App.ActiveExplorer(), "Refresh").Execute();
                Select(list, "Blueprints for Bob");
                ListView attachments = Find<ListView>(page).Single(l => l.Name == "attachmentsListView");
                RunningAddin.Until(() => attachments.Items.Count > 0 ? "shown" : null);
                Assert.Contains("Blueprints", attachments.Items[0].Text);

                int shown = list.Items.Length;
                Send(service, "Blueprints again", folder);
                var scheduler = EditJobsTests.AddinObject<NORSALIO.Common.IScheduler>();
                typeof(NORSALIO.Common.Scheduler).GetMethod("OnTimer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(scheduler, new object[] { null });
                RunningAddin.Until(() => list.Items.Length == shown + 1 ? "reloaded" : null);
            });
        }

        /// <summary>
        /// A Sent THRU folder found out of its place is replaced by the one under the root, and
        /// each of its tracked mails moves there, also when they follow one another.
        /// </summary>
        [Fact]
        public void TrackedMailsOfAMisplacedFolderAllMove()
        {
            var locator = ((IConnect)RunningAddin.Host.Addin).Locator;
            var config = locator.GetObject<outlook::NORSALIO.Outlook.Main.Config.IConfigurationManager>("ConfigurationManager");
            MAPIFolder misplaced = RunningAddin.App.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox).Folders.Add("Old Sent THRU", "IPM.Note");
            string[] subjects = { "Plan 1", "Plan 2", "Plan 3" };
            foreach (string subject in subjects)
            {
                var mail = (MailItem)RunningAddin.App.CreateItem(OlItemType.olMailItem);
                mail.MessageClass = "IPM.Note.THRU Message";
                mail.Subject = subject;
                mail.Move(misplaced);
            }
            config.MyDistribFolderEntryId = misplaced.EntryID;
            MAPIFolder sentThru = locator.GetObject<outlook::NORSALIO.Outlook.MyDistrib.Folder.ISentThruFolderObtainer>("FoldersTreeController").GetThruMapiFolder();
            var moved = sentThru.Items.Cast<MailItem>().Where(m => subjects.Contains(m.Subject)).ToList();
            moved.ForEach(m => m.Delete());
            misplaced.Delete();
            Assert.Equal("Sent THRU", sentThru.Name);
            Assert.Equal(subjects, moved.Select(m => m.Subject).OrderBy(t => t));
            Assert.Equal(0, misplaced.Items.Count);
        }

        /// <summary>
        /// Runs the step on the Sent THRU folder's view: the folder selected in the explorer, its home
        /// page's control in a window, the list filled. Any message of the add-in is answered (a test
        /// never waits on a dialog) and must not come.
        /// </summary>
        internal static void InFolderView(Action<Control, ExtListView> step)
        {
            AddinHost host = RunningAddin.Host;
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "folder.html"), Path.Combine(host.InstallationPath, "folder.html"), true);
            var explorer = (ExplorerClass)host.Application.ActiveExplorer();
            MAPIFolder sentThru = ((NameSpaceClass)host.Application.Session).Root.Folders.Cast<MAPIFolder>().First(f => f.Name == "Sent THRU");
            explorer.CurrentFolder = sentThru;
            try
            {
                Assert.True(sentThru.WebViewOn);
                Assert.Equal("", RunningAddin.WithDialogs(() =>
                {
                    using (var window = new Form { Size = new System.Drawing.Size(900, 700) })
                    {
                        Control page = FolderPage.Open(sentThru.WebViewURL);
                        page.Dock = DockStyle.Fill;
                        window.Controls.Add(page);
                        window.Show();
                        step(page, RunningAddin.Until(() => Find<ExtListView>(page).FirstOrDefault(l => l.Items.Length > 0)));
                    }
                }, DialogResult.OK));
            }
            finally
            {
                explorer.CurrentFolder = host.Application.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox);
            }
        }

        internal static void Select(ExtListView list, string subject)
        {
            foreach (IconedListViewItem item in list.Items)
                item.Selected = ((IDistributionInfo)item.Tag).Subject == subject;
        }

        private static void Send(IFTHWebService service, string subject, params int[] folders)
        {
            service.CreateDistribution2(subject, "See the figures.", "", "", DateTime.UtcNow.AddDays(7), false, false,
                new[] { "bob@example.org" }, new string[0], new string[0], folders, new int[0]);
        }

        /// <summary>The explorer's button or menu entry whose caption or tip holds the text.</summary>
        private static CommandBarButtonClass Button(ExplorerClass explorer, string text)
        {
            return explorer.Bars.All.SelectMany(b => Controls((CommandBarClass)b)).OfType<CommandBarButtonClass>()
                .First(c => c.Visible && c.Enabled && (c.Caption + c.TooltipText).Contains(text));
        }

        private static System.Collections.Generic.IEnumerable<CommandBarControlClass> Controls(CommandBarClass bar)
        {
            foreach (CommandBarControlClass c in bar.ControlList.All)
            {
                yield return c;
                var popup = c as CommandBarPopupClass;
                if (popup != null)
                    foreach (CommandBarControlClass inner in Controls((CommandBarClass)popup.CommandBar)) yield return inner;
            }
        }

        internal static System.Collections.Generic.IEnumerable<T> Find<T>(Control control) where T : Control
        {
            foreach (Control c in control.Controls)
            {
                if (c is T) yield return (T)c;
                foreach (T inner in Find<T>(c)) yield return inner;
            }
        }
    }
}
