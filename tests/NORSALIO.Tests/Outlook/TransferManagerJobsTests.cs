using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using NORSALIO.Common.Outlook;
using NORSALIO.Common.Remoting;
using Xunit;

namespace NORSALIO.Tests.Outlook
{
    [Collection(RunningAddin.Collection)]
    public class TransferManagerJobsTests
    {
        /// <summary>
        /// THRU Transfers starts the Transfer Manager installed beside the add-in with /TM /FORCE,
        /// which then answers over remoting; THRU Explorer starts it without arguments (handed to
        /// the running one).
        /// Help opens the help page of the folder's chapter (no browser here: the add-in's own
        /// dialog names the address).
        /// </summary>
        [Fact]
        public void ExplorerAndTransfersStartTheTransferManagerAndHelpOpensItsChapter()
        {
            var explorer = (ExplorerClass)RunningAddin.App.ActiveExplorer();
            var bar = (CommandBarClass)explorer.Bars["Thru."];
            var tm = ((IConnect)RunningAddin.Host.Addin).Locator.GetObject<IRemoteObjectLocator>("TMLocator");
            Assert.Equal("", RunningAddin.WithDialogs(() => Button(bar, "THRU Transfers").Execute(), DialogResult.OK));
            RunningAddin.Until(() => Ready(tm) ? "ready" : null);
            Assert.Equal("", RunningAddin.WithDialogs(() => Button(bar, "THRU Explorer").Execute(), DialogResult.OK));
            RunningAddin.Until(() => Started("") ? "started" : null);

            var help = (CommandBarPopupClass)explorer.Bars.FindControl(MsoControlType.msoControlPopup, BuiltInBars.HelpMenu, null, null);
            var showHelp = Button((CommandBarClass)help.CommandBar, "Thru. Outlook Help");
            // No desktop opens a web address here: the add-in falls back to the browser (stand-in on PATH).
            string opened = Path.GetTempFileName(), path = System.Environment.GetEnvironmentVariable("PATH");
            System.Environment.SetEnvironmentVariable("THRU_BROWSER_LOG", opened);
            System.Environment.SetEnvironmentVariable("PATH", Server.LocalServer.SolutionFolder(Path.Combine("stubs", "Browser")) + ":" + path);
            try
            {
                Assert.Equal("", RunningAddin.WithDialogs(() => showHelp.Execute(), DialogResult.OK));
                RunningAddin.Until(() => File.ReadAllText(opened).Length > 0 ? "opened" : null);
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("PATH", path);
            }
            string url = File.ReadAllText(opened);
            File.Delete(opened);
            Assert.Contains("platform=outlook", url);
            Assert.Contains("chapter=general", url);
        }

        private static CommandBarButtonClass Button(CommandBarClass bar, string caption)
        {
            return bar.ControlList.All.OfType<CommandBarButtonClass>().First(c => c.Caption == caption);
        }

        private static bool Ready(IRemoteObjectLocator tm)
        {
            try { return tm.GetObject<IRemoteStateMonitor>("State").Ready(); }
            catch (System.Runtime.Remoting.RemotingException) { return false; }
        }

        /// <summary>A Transfer Manager of the installation folder runs with the arguments.</summary>
        private static bool Started(string args)
        {
            string exe = Path.Combine(RunningAddin.Host.InstallationPath, "TransferManager.exe");
            foreach (string process in Directory.GetDirectories("/proc"))
            {
                string[] line;
                try { line = File.ReadAllText(Path.Combine(process, "cmdline")).Split('\0'); }
                catch (IOException) { continue; }
                catch (System.UnauthorizedAccessException) { continue; }
                int at = System.Array.IndexOf(line, exe);
                if (at >= 0 && string.Join(" ", line.Skip(at + 1)).Trim() == args) return true;
            }
            return false;
        }
    }
}
