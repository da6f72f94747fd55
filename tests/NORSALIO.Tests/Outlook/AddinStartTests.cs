/*
 * Uses the add-in already running in the shared RunningAddin collection and checks what Connect
 * added to Outlook. It reads the captions on the explorer's "Thru." command bar in order, the
 * add-in's entry under the built-in Help menu, and the SendThru button in the compose ribbon's
 * custom UI.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using OutlookHost;
using Xunit;

namespace NORSALIO.Tests.Outlook
{
    [Collection(RunningAddin.Collection)]
    public class AddinStartTests
    {
        /// <summary>
        /// Outlook's start through Connect (OnConnection, OnStartupComplete): the explorer gets the
        /// THRU toolbar and menu entries, the compose ribbon offers Send THRU.
        /// </summary>
        [Fact]
        public void AddinStartsThroughConnect()
        {
            AddinHost host = RunningAddin.Host;
            ApplicationClass app = host.Application;

            CommandBarsClass bars = ((ExplorerClass)app.ActiveExplorer()).Bars;
            var captions = new List<string>();
            foreach (CommandBarControlClass c in ((CommandBarClass)bars["Thru."]).ControlList.All)
                captions.Add(c.Caption);
            // Assert.Equal compares the whole sequence, so order counts; the two empty strings are
            // controls without captions between the reply and forward group and the Explorer and
            // Transfers entries.
            Assert.Equal(new[] { "Send THRU", "Reply THRU", "Reply to All THRU", "Forward THRU", "", "", "THRU Explorer", "THRU Transfers" }, captions);
            var help = (CommandBarPopupClass)bars.FindControl(MsoControlType.msoControlPopup, BuiltInBars.HelpMenu, null, null);
            Assert.Contains(((CommandBarClass)help.CommandBar).ControlList.All, c => c.Caption == "Thru. Outlook Help");
            Assert.Contains("id=\"SendThru\"", host.GetCustomUI("Microsoft.Outlook.Mail.Compose"));
        }
    }
}
