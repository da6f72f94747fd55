using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using NORSALIO.Common.GUI.ExtListView;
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
            AddinHost host = RunningAddin.Host;
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "folder.html"), Path.Combine(host.InstallationPath, "folder.html"), true);
            IFTHWebService service = RunningAddin.Service;
            Send(service, "Q3 figures");

            var explorer = (ExplorerClass)host.Application.ActiveExplorer();
            MAPIFolder sentThru = ((NameSpaceClass)host.Application.Session).Root.Folders.Cast<MAPIFolder>()
                .SelectMany(f => f.Folders.Cast<MAPIFolder>().Concat(new[] { f })).First(f => f.Name == "Sent THRU");
            explorer.CurrentFolder = sentThru;
            Assert.True(sentThru.WebViewOn);
            // Any message of the add-in is answered (a test never waits on a dialog) and must not come.
            Assert.Equal("", RunningAddin.WithDialogs(() =>
            {
                using (var window = new Form { Size = new System.Drawing.Size(900, 700) })
                {
                    Control page = FolderPage.Open(sentThru.WebViewURL);
                    page.Dock = DockStyle.Fill;
                    window.Controls.Add(page);
                    window.Show();
                    ExtListView list = RunningAddin.Until(() => Find<ExtListView>(page).FirstOrDefault(l => l.Items.Length > 0));
                    Assert.Equal(service.GetDistributions(0, 0).Select(d => d.Subject).OrderBy(t => t), list.Items.Select(i => ((IDistributionInfo)i.Tag).Subject).OrderBy(t => t));
                    Assert.Equal(((IDistributionInfo)list.Items[0].Tag).Subject, Find<TextBox>(page).First(t => t.Name == "subject").Text);
                    int shown = list.Items.Length;

                    Send(service, "Q4 figures");
                    Button(explorer, "Refresh").Execute();
                    Assert.Equal(shown + 1, list.Items.Length);

                    foreach (IconedListViewItem item in list.Items)
                        item.Selected = ((IDistributionInfo)item.Tag).Subject == "Q4 figures";
                    Button(explorer, "Expire").Execute();
                    Assert.True(service.GetDistributions(0, 0).Single(d => d.Subject == "Q4 figures").IsExpired);
                    Assert.False(service.GetDistributions(0, 0).Single(d => d.Subject == "Q3 figures").IsExpired);

                    Control pane = Find<Control>(page).Single(c => c.GetType().Name == "PreviewPane");
                    bool visible = pane.Visible;
                    Button(explorer, "Preview Pane").Execute();
                    Assert.Equal(!visible, pane.Visible);
                    Button(explorer, "Preview Pane").Execute();
                    Assert.Equal(visible, pane.Visible);
                }
            }, DialogResult.OK));
            explorer.CurrentFolder = host.Application.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox);
        }

        private static void Send(IFTHWebService service, string subject)
        {
            service.CreateDistribution2(subject, "See the figures.", "", "", DateTime.UtcNow.AddDays(7), false, false,
                new[] { "bob@example.org" }, new string[0], new string[0], new int[0], new int[0]);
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

        private static System.Collections.Generic.IEnumerable<T> Find<T>(Control control) where T : Control
        {
            foreach (Control c in control.Controls)
            {
                if (c is T) yield return (T)c;
                foreach (T inner in Find<T>(c)) yield return inner;
            }
        }
    }
}
