extern alias outlook;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using NORSALIO.Common.Outlook;
using NORSALIO.Config;
using NORSALIO.WS;
using NORSALIO.WS.Features;
using Xunit;

namespace NORSALIO.Tests.Outlook
{
    [Collection(RunningAddin.Collection)]
    public class OptionsPageTests
    {
        /// <summary>
        /// Tools/Options: the add-in's THRU page shows the server and login of the user's settings;
        /// the reload interval, a custom outbox, a direct connection (proxy dialog) and the warning
        /// on closing an edited distribution are saved by Apply, after the login is checked.
        /// </summary>
        [Fact]
        public void OptionsPageAppliesTheSettings()
        {
            var config = ((IConnect)RunningAddin.Host.Addin).Locator.GetObject<outlook::NORSALIO.Outlook.Main.Config.IConfigurationManager>("ConfigurationManager");
            int interval = config.DistCacheReloadInterval;
            bool custom = config.IsCustomOutbox, warn = config.NotifyOnCloseNORSALIOEditForm;
            ProxyConfig proxy = config.ProxyConfig;
            PropertyPagesClass pages = RunningAddin.App.OpenOptionsDialog();
            bool warning;
            var page = (Control)pages.All.Single();
            using (var dialog = new Form())
            {
                page.Dock = DockStyle.Fill;
                dialog.Controls.Add(page);
                Assert.Equal("", RunningAddin.WithDialogs(() => { dialog.Show(); System.Windows.Forms.Application.DoEvents(); }, DialogResult.OK));
                Assert.Equal(RunningAddin.Server.SiteUrl.TrimEnd('/'), Field<TextBox>(page, "Url").Text);
                Assert.Equal(Server.LocalServer.User, Field<TextBox>(page, "Username").Text);
                Assert.False(((PropertyPage)page).Dirty);

                Field<NumericUpDown>(page, "Interval").Value = 17;
                Field<RadioButton>(page, "useCustomOutboxFolderButton").Checked = true;
                Field<TextBox>(page, "OutboxPath").Text = @"\Root\alice\Sent files";
                CheckBox warnings = Field<CheckBox>(page, "localModificationsCheckbox");
                warning = !warnings.Checked;
                warnings.Checked = warning;
                RunningAddin.WithDialogs(() => Field<Button>(page, "ProxyConfigBtn").PerformClick(), DialogResult.OK, "ProxyConfigDialog", settings =>
                {
                    Field<RadioButton>(settings, "directConnection").Checked = true;
                    Field<Button>(settings, "ok").PerformClick();
                    return true;
                });
                Assert.True(((PropertyPage)page).Dirty);
                Assert.Equal("", RunningAddin.WithDialogs(((PropertyPage)page).Apply, DialogResult.OK));
            }
            Assert.Equal(17, config.DistCacheReloadInterval);
            Assert.True(config.IsCustomOutbox);
            Assert.Equal(@"\Root\alice\Sent files", config.OutboxFolderPath);
            Assert.Equal(warning, config.NotifyOnCloseNORSALIOEditForm);
            Assert.Equal(ProxyConfig.ProxyType.DIRECT_CONNECTION, config.ProxyConfig.ServiceConnectionType);
            // The other tests share the add-in: its settings as they were.
            config.DistCacheReloadInterval = interval;
            config.IsCustomOutbox = custom;
            config.NotifyOnCloseNORSALIOEditForm = warn;
            config.ProxyConfig = proxy;
            config.ApplyChanges();
        }

        /// <summary>
        /// A server URL changed after another edit still counts at Apply: the new server's
        /// features are fetched. The saved settings are those the page loads without a change
        /// (interval 1, no warning, no outbox path).
        /// </summary>
        [Fact]
        public void ServerChangedAfterAnotherEditFetchesItsFeatures()
        {
            var locator = ((IConnect)RunningAddin.Host.Addin).Locator;
            var registry = locator.GetObject<ICPRegistry>("CPRegistry");
            var features = locator.GetObject<IFeaturesStorage>("FeaturesStorage");
            var config = locator.GetObject<outlook::NORSALIO.Outlook.Main.Config.IConfigurationManager>("ConfigurationManager");
            int interval = config.DistCacheReloadInterval;
            bool warn = config.NotifyOnCloseNORSALIOEditForm;
            string outbox = config.OutboxFolderPath;
            config.DistCacheReloadInterval = 1;
            config.NotifyOnCloseNORSALIOEditForm = false;
            config.OutboxFolderPath = "";
            config.ApplyChanges();
            IConnectionParameters saved = registry.GetDefaultCP();
            var page = (Control)RunningAddin.App.OpenOptionsDialog().All.Single();
            try
            {
                using (var other = new Server.LocalServer())
                using (var dialog = new Form())
                {
                    page.Dock = DockStyle.Fill;
                    dialog.Controls.Add(page);
                    RunningAddin.WithDialogs(() => { dialog.Show(); System.Windows.Forms.Application.DoEvents(); }, DialogResult.OK);
                    Field<NumericUpDown>(page, "Interval").Value = 2;
                    TextBox url = Field<TextBox>(page, "Url");
                    url.Text = other.SiteUrl;
                    typeof(Control).GetMethod("OnKeyUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(url, new object[] { new KeyEventArgs(Keys.End) });
                    Assert.Equal("", RunningAddin.WithDialogs(((PropertyPage)page).Apply, DialogResult.OK));
                    Assert.NotNull(features.GetFeaturesForServer(registry.GetActualServer(ServerKeys.Default)));
                }
            }
            finally
            {
                registry.UpdateConnectionParameters(ServerKeys.Default, saved);
                config.DistCacheReloadInterval = interval;
                config.NotifyOnCloseNORSALIOEditForm = warn;
                config.OutboxFolderPath = outbox;
                config.ApplyChanges();
            }
        }

        /// <summary>
        /// Browse… of the custom outbox: the chooser opens at the server's root folder, where the
        /// user may not distribute (OK disabled); picking the home folder, already loaded under it,
        /// enables OK, picking the root again disables it, and OK gives the folder's path. Browse…
        /// again opens at the folder in the box, with OK enabled.
        /// </summary>
        [Fact]
        public void BrowseChoosesAFolderTheUserMayDistributeTo()
        {
            string home = RunningAddin.Home.Name;
            var page = (Control)RunningAddin.App.OpenOptionsDialog().All.Single();
            var seen = new System.Collections.Generic.List<bool>();
            int ticks = 0;
            using (var dialog = new Form())
            {
                page.Dock = DockStyle.Fill;
                dialog.Controls.Add(page);
                RunningAddin.WithDialogs(() => { dialog.Show(); System.Windows.Forms.Application.DoEvents(); }, DialogResult.OK);
                Field<RadioButton>(page, "useCustomOutboxFolderButton").Checked = true;
                Button browse = Field<Button>(page, "BrowseButton");
                RunningAddin.WithDialogs(() => { browse.PerformClick(); RunningAddin.Until(() => browse.Enabled ? "" : null); }, DialogResult.OK, "FoldersDialog", shown =>
                {
                    var chooser = (NORSALIO.Browser.View.FoldersDialog)shown;
                    var explorer = Explorer(chooser);
                    TreeNode root = chooser.FoldersTree.Nodes[0], current = chooser.FoldersTree.SelectedNode;
                    TreeNode want = seen.Count % 2 == 0 ? root : root.Nodes.Cast<TreeNode>().SingleOrDefault(n => n.Text == home);
                    // Each pick is looked at a second after its navigation made it the chooser's folder.
                    if (current == null || current != want || !explorer.Model.CurrentFolder.Equals(current.Tag) || ++ticks < 10) return false;
                    ticks = 0;
                    seen.Add(chooser.OkButton.Enabled);
                    if (seen.Count == 4)
                    {
                        // OK, or Cancel where it stays disabled.
                        if (chooser.OkButton.Enabled) chooser.OkButton.PerformClick(); else chooser.Close();
                        return true;
                    }
                    chooser.FoldersTree.Focus();
                    chooser.FoldersTree.SelectedNode = seen.Count % 2 == 0 ? root : root.Nodes.Cast<TreeNode>().Single(n => n.Text == home);
                    return false;
                });
                Assert.Equal(new[] { false, true, false, true }, seen);
                Assert.Equal(@"\Root\" + home, Field<TextBox>(page, "OutboxPath").Text);
                // The second Browse… navigates to the path in the box; its folder is looked at once
                // it has stayed the chooser's folder for two seconds.
                TreeNode last = null;
                string opened = null;
                RunningAddin.WithDialogs(() => { browse.PerformClick(); RunningAddin.Until(() => browse.Enabled ? "" : null); }, DialogResult.OK, "FoldersDialog", shown =>
                {
                    var chooser = (NORSALIO.Browser.View.FoldersDialog)shown;
                    TreeNode current = chooser.FoldersTree.SelectedNode;
                    if (current == null || !Explorer(chooser).Model.CurrentFolder.Equals(current.Tag)) return false;
                    if (current != last) ticks = 0;
                    last = current;
                    if (++ticks < 20) return false;
                    opened = current.Text + (chooser.OkButton.Enabled ? " OK" : "");
                    chooser.Close();
                    return true;
                });
                Assert.Equal(home + " OK", opened);
            }
        }

        private static NORSALIO.Browser.IBrowserFacade Explorer(NORSALIO.Browser.View.FoldersDialog chooser)
        {
            return (NORSALIO.Browser.IBrowserFacade)typeof(NORSALIO.Browser.View.FoldersDialog)
                .GetField("explorer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(chooser);
        }

        private static T Field<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }
    }
}
