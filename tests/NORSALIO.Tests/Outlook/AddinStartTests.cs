using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Channels;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using OutlookHost;
using Xunit;

namespace NORSALIO.Tests.Outlook
{
    public class AddinStartTests
    {
        /// <summary>
        /// Outlook's start through Connect (OnConnection, OnStartupComplete): the explorer gets the
        /// THRU toolbar and menu entries, the compose ribbon offers Send THRU; disconnection closes
        /// the add-in's remoting channel.
        /// </summary>
        [Fact]
        public void AddinStartsThroughConnectAndStopsOnDisconnection()
        {
            ApplicationClass app = Program.NewApplication("12.0.0.6423", "user@example.com");
            var host = new AddinHost(app);
            host.Start();
            // The add-in builds the explorer's buttons once Outlook's message loop runs.
            System.Windows.Forms.Application.DoEvents();

            CommandBarsClass bars = ((ExplorerClass)app.ActiveExplorer()).Bars;
            var captions = new List<string>();
            foreach (CommandBarControlClass c in ((CommandBarClass)bars["Thru."]).ControlList.All)
                captions.Add(c.Caption);
            Assert.Equal(new[] { "Send THRU", "Reply THRU", "Reply to All THRU", "Forward THRU", "", "", "THRU Explorer", "THRU Transfers" }, captions);
            var help = (CommandBarPopupClass)bars.FindControl(MsoControlType.msoControlPopup, BuiltInBars.HelpMenu, null, null);
            Assert.Contains(((CommandBarClass)help.CommandBar).ControlList.All, c => c.Caption == "Thru. Outlook Help");
            Assert.Contains("id=\"SendThru\"", host.GetCustomUI("Microsoft.Outlook.Mail.Compose"));
            int channels = ChannelServices.RegisteredChannels.Length;

            host.Quit();
            Assert.Equal(channels - 1, ChannelServices.RegisteredChannels.Length);
        }
    }
}
