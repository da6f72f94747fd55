using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NORSALIO.Browser.Model;
using NORSALIO.Common;
using NORSALIO.Common.Exceptions;
using NORSALIO.Tests.Server;
using NORSALIO.TransferManager.Explorer;
using NORSALIO.TransferManager.Explorer.Utils;
using Xunit;

namespace NORSALIO.Tests.TransferManager
{
    /// <summary>
    /// In the running Transfer Manager: Send THRU hands the selection to the mail add-in's
    /// remote object, Help opens the help page, About shows the product's version.
    /// </summary>
    [Collection(RunningTransferManager.Collection)]
    public class SendThruHelpAboutTests
    {
        /// <summary>
        /// With no mail add-in running, Send THRU looks for the add-in's remote object for a while,
        /// then gives up with the code's own error (which the explorer shows).
        /// </summary>
        [Fact]
        public void SendThruWithoutTheMailAddinGivesAddinNotLoaded()
        {
            RunningTransferManager.AsTheWindowThread(delegate
            {
                IModelEntry home = LoggedInHome();
                ISendThruUtil sendThru = (ISendThruUtil)RunningTransferManager.Tm.TmContext.GetObject("SendThruUtil");

                using (CloseDialogs("ViewAndEmailReportDialog"))
                    Assert.Throws<AddinNotLoadedException>(() => sendThru.SendTHRU(new List<IModelEntry> { home }));
            });
        }

        /// <summary>
        /// Help of the Help menu opens the help page; with no web browser on the machine it shows
        /// the code's own error with the page's address to open by hand. About shows the
        /// product's name and version.
        /// </summary>
        [Fact]
        public void HelpGivesTheHelpPageAndAboutShowsTheVersion()
        {
            RunningTransferManager.AsTheWindowThread(delegate
            {
                LoggedInHome();
                Form window = (Form)((IExplorerMediator)RunningTransferManager.Tm.TmContext.GetObject("ExplorerMediator")).MainForm;
                List<string> help = new List<string>(), about = new List<string>();

                using (CloseDialogs("OpenBrowserError", help))
                    Item(window.Menu, "Thru Explorer &Help").PerformClick();
                using (CloseDialogs("AboutDialog", about))
                    Item(window.Menu, "&About Thru Explorer...").PerformClick();

                Assert.Contains(HelpUrls.GetUrl(HelpChapters.GENERAL), help);
                Assert.Contains(about, text => text.Contains("Version " + Product.Version));
            });
        }

        /// <summary>
        /// An error the program reports opens the error report dialog with its alert and buttons
        /// (not the plain box that stands in when the dialog can't be shown).
        /// </summary>
        [Fact]
        public void AnErrorOpensTheReportDialog()
        {
            List<string> report = new List<string>(), plain = new List<string>();
            using (CloseDialogs("ViewAndEmailReportDialog", report, DialogResult.Cancel))
            using (CloseDialogs("MessageBoxForm", plain))
                RunningTransferManager.Tm.UserMessage.ShowError(new InvalidOperationException("refused"));

            Assert.Empty(plain);
            Assert.Contains(report, text => text.StartsWith("System malfunction has been detected."));
            Assert.Contains("View and Email Report", report);
            Assert.Contains("Do Not Send Report", report);
        }

        /// <summary>
        /// A shortcut acts once: Ctrl+PgDn on a selected folder opens the download dialog once,
        /// and nothing opens it again after Cancel.
        /// </summary>
        [Fact]
        public void DownloadShortcutOpensTheDialogOnce()
        {
            RunningTransferManager.AsTheWindowThread(delegate
            {
                IModelEntry home = LoggedInHome();
                IExplorerMediator explorer = (IExplorerMediator)RunningTransferManager.Tm.TmContext.GetObject("ExplorerMediator");
                explorer.Browser.Navigate(explorer.Model.GetParent(home));
                ListView list = (ListView)((Form)explorer.MainForm).Controls.Find("listView", true)[0];
                RunningTransferManager.Until(() => list.Items.Cast<ListViewItem>().FirstOrDefault(item => list.Visible && item.Text == LocalServer.User)).Selected = true;
                list.Focus();
                RunningTransferManager.Until(() => Item(((Form)explorer.MainForm).Menu, "&Download...").Enabled ? list : null);
                List<string> dialogs = new List<string>();

                // Mono shows the folder browser in a form of its own kind, DialogForm.
                using (CloseDialogs("DialogForm", dialogs, DialogResult.Cancel))
                    typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(explorer.MainForm, new object[] { new KeyEventArgs(Keys.Control | Keys.PageDown) });

                Assert.Equal(1, dialogs.Count(text => text == "Browse For Folder"));
            });
        }

        /// <summary>The user's home folder in the explorer, once the explorer has logged in.</summary>
        private static IModelEntry LoggedInHome()
        {
            IModel model = ((IExplorerMediator)RunningTransferManager.Tm.TmContext.GetObject("ExplorerMediator")).Model;
            return RunningTransferManager.Until(() => ((IEnumerable<IModelEntry>)model.GetChildren(model.Root) ?? Enumerable.Empty<IModelEntry>())
                .SelectMany(folder => (IEnumerable<IModelEntry>)model.GetChildren(folder) ?? Enumerable.Empty<IModelEntry>()).FirstOrDefault(e => e.Name == LocalServer.User));
        }

        private static MenuItem Item(Menu menu, string text)
        {
            foreach (MenuItem item in menu.MenuItems)
            {
                if (item.Text == text) return item;
                MenuItem found = Item(item, text);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// While in use, closes each dialog of the named kind that opens, as its user does, noting
        /// the texts it shows.
        /// </summary>
        private static IDisposable CloseDialogs(string type, List<string> texts = null, DialogResult result = DialogResult.OK)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == type).ToList())
                {
                    if (texts != null) texts.AddRange(Texts(form));
                    form.DialogResult = result;
                }
            };
            timer.Start();
            return timer;
        }

        private static IEnumerable<string> Texts(Control control)
        {
            return new[] { control.Text }.Concat(control.Controls.Cast<Control>().SelectMany(Texts));
        }
    }
}
