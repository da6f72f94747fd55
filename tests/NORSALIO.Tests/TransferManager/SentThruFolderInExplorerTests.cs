using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NORSALIO.Browser.Utils;
using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.Distribution;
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
        /// Job 6: once logged in, the explorer's model holds the "Sent Thru" folder; opening it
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
                service.CreateDistribution2("Q4 figures", "See the figures.", "", "", DateTime.UtcNow.AddDays(7), false, false,
                    new[] { "bob@example.org" }, new string[0], new string[0], new int[0], new int[0]);

                SentThruFolder sentThru = Until(() => SentThruFolder.Find(explorer.Model));
                // As the explorer asks when the tree selects the folder: it has no server permission.
                Has read = Has.Permission(NORSALIOPermissions.READ);
                sentThru.Accept(read);
                Assert.False(read.Yes);
                explorer.Browser.Navigate(sentThru);
                Control view = Until(() => Find<DistributionFolder>((Form)explorer.MainForm));
                IDistributionsViewController list = (IDistributionsViewController)RunningTransferManager.Tm.TmContext.GetObject("DistributionsViewController");
                ISentDistribution q4 = Until(() => Row(list, "Q4 figures"));
                Assert.True(view.Visible);
                Assert.False(Find<ListView>((Form)explorer.MainForm, "listView").Visible);

                Assert.True(q4.Edit());
                Form editor = Until(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is EditDistributionDetailsForm));
                Assert.Equal("Q4 figures - Subject: Q4 figures, created: " + q4.DateSent.UniversalTime.ToString("d")
                    + ", expiration: " + q4.DateExpires.UniversalTime.ToString("d"), editor.Text);
                q4.UpdateLocalModifications(new RecipientAddresses(new[] { "carol@example.org" }, null, null), THRURecipients.Empty,
                    new List<IAttachment>(), q4.DateExpires);
                Item(editor.MainMenuStrip.Items, "&Save Thru and Close").PerformClick();

                Until(() => Row(list, "carol@example.org"));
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
                Send("Sent before");
                explorer.Browser.Navigate(Until(() => SentThruFolder.Find(explorer.Model)));
                Until(() => Find<DistributionFolder>((Form)explorer.MainForm));
                ((IDistributionCacheInvalidate)RunningTransferManager.Tm.TmContext.GetObject("DistributionCacheController")).Invalidate();
                Until(() => Row(list, "Sent before"));
                Send("Sent elsewhere");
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

        private static void Send(string subject)
        {
            RunningTransferManager.Service.CreateDistribution2(subject, "", "", "", DateTime.UtcNow.AddDays(7), false, false,
                new[] { "bob@example.org" }, new string[0], new string[0], new int[0], new int[0]);
        }

        private static ToolStripMenuItem Item(ToolStripItemCollection items, string text)
        {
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
            return list.ListView.Items.Where(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(sub => sub.Text.Contains(text)))
                .Select(item => (ISentDistribution)item.Tag).FirstOrDefault();
        }

        private static T Find<T>(Control parent, string name = null) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T && (name == null || child.Name == name)) return (T)child;
                T found = Find<T>(child, name);
                if (found != null) return found;
            }
            return null;
        }

        private static T Until<T>(Func<T> condition) where T : class
        {
            return RunningTransferManager.Until(condition);
        }
    }
}
