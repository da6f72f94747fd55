using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lotus.FacadeClient;
using Microsoft.Win32;
using NORSALIO.ComFacade;
using NORSALIO.ComFacade.BugReport;
using NORSALIO.WS;
using Xunit;

namespace NORSALIO.Tests.ComFacade
{
    /// <summary>
    /// The settings reload the Notes side asks for, and the error report a failed send shows.
    /// </summary>
    public class NotesSideJobsTests : IClassFixture<FacadeHost>
    {
        private readonly FacadeHost host;

        public NotesSideJobsTests(FacadeHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// The updater, created by its ProgId, copies THRU.config of the installation folder (HKLM)
        /// to the connection settings a facade reads when it starts.
        /// </summary>
        [Fact]
        public void ConfigFileUpdaterLoadsTheServerOfTheConfigFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), "facade-config-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            RegistryKey connections = Registry.CurrentUser.CreateSubKey(@"Software\THRU\Client\Connections");
            object previousDefault = connections.GetValue("DefaultServer");
            try
            {
                File.WriteAllText(Path.Combine(dir, "THRU.config"), "[THRUConfiguration]\nTHRUServerUrl=http://files.example.org:8080/\n");
                Registry.LocalMachine.CreateSubKey(@"Software\THRU\Client").SetValue("InstallationPath", dir);
                Program.Create<IConfigFileUpdater>(Program.CONFIG_UPDATER_PROGID).UpdateConfigFromFile();
                Assert.Equal("files.example.org:8080", new WinRegistryCPStore().ReadDefaultServer().ToString());
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(@"Software\THRU\Client", false);
                connections.DeleteSubKeyTree("files.example.org:8080", false);
                connections.SetValue("DefaultServer", previousDefault);
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// With no installation folder the Transfer Manager can't be started, so the send fails
        /// with the error report dialog; a timer reads it, presses Send Report and closes it.
        /// </summary>
        [Fact]
        public void FailedSendShowsTheReportWhoseSendReportViewGivesInstructions()
        {
            string report = null, instructions = null;
            host.OnGuiThread(() =>
            {
                Timer user = new Timer { Interval = 200 };
                user.Tick += delegate
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is ErrorReportDialog && f.Visible);
                    if (dialog == null) return;
                    report = dialog.Controls.OfType<TextBox>().First().Text;
                    dialog.Controls.OfType<Button>().First(b => b.Text == "&Send Report").PerformClick();
                    instructions = dialog.Controls.OfType<Label>().First().Text;
                    dialog.Close();
                };
                user.Start();
                IAttachmentsProcessor processor = host.Factory.GetAttachmentsProcessor();
                host.Factory.GetDistributionSender().SendDistribution("item-report", new[] { "bob@example.org" }, new string[0],
                    new string[0], "subject", "<html><body>Hi</body></html>", false, "", true, "", DateTime.Today.AddDays(3).ToString(),
                    processor.GetSerializedServerKey(), "", processor.GetAttachments());
                user.Dispose();
            });
            Assert.StartsWith("Please describe what you were doing", report);
            Assert.Contains("\nOutlook: ", report);
            Assert.Contains("Copy Report", instructions);
        }
    }
}
