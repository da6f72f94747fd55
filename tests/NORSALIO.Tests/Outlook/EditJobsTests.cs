extern alias outlook;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using NORSALIO.Distribution;
using outlook::NORSALIO.Distribution;
using outlook::NORSALIO.Outlook.MyDistrib.Cache;
using Xunit;

namespace NORSALIO.Tests.Outlook
{
    [Collection(RunningAddin.Collection)]
    public class EditJobsTests
    {
        internal static T AddinObject<T>()
        {
            return ((outlook::NORSALIO.Outlook.Connect)RunningAddin.Host.Addin).Locator.GetObject<T>();
        }

        /// <summary>
        /// A sent distribution opened for editing (DistributionEditor, as the Sent THRU folder opens
        /// it) shows the edit form; a recipient added there goes to the server through the Transfer
        /// Manager on Save THRU and Close, which closes the form.
        /// </summary>
        [Fact]
        public void EditDistributionAndSaveThruAndClose()
        {
            SendJobsTests.Send("Budget", "Budget files");
            IDistributionInfo sent = AddinObject<IDistributionCache>().Distributions.Single(d => d.Subject == "Budget");
            AddinObject<IDistributionEditor>().EditDistribution(sent);
            var inspector = (InspectorClass)RunningAddin.App.ActiveInspector();
            var item = (MailItemClass)inspector.CurrentItem;
            Assert.Equal("IPM.Note.Edit THRU Message", item.MessageClass);
            Assert.Equal("bob@example.org", item.To);
            item.To = "bob@example.org; carol@example.org";
            var save = RunningAddin.Host.RibbonButtons("Microsoft.Outlook.Mail.Compose").First(b => b.Id == "SaveAndCloseThru");
            string shown = RunningAddin.WithDialogs(() => RunningAddin.Host.Click(save, inspector), DialogResult.OK);
            Assert.Equal("", shown);
            Assert.True(inspector.Closed);
            RunningAddin.Until(() => RunningAddin.Service.GetDistribution(sent.Id).ToRecipients.FirstOrDefault(r => r.Email == "carol@example.org"));
        }

        /// <summary>
        /// Modify on a sent distribution selected in the Sent THRU folder: the edit form lists its
        /// attachments; one removed there (the only change) leaves the item unsaved, so Save THRU
        /// and Close takes it off the distribution on the server.
        /// </summary>
        [Fact]
        public void EditDistributionRemovingAnAttachment()
        {
            SendJobsTests.Send("Old drawings", "Old drawing files");
            int id = RunningAddin.Service.GetDistributions(0, 0).Single(d => d.Subject == "Old drawings").DistributionID;
            SentThruFolderTests.InFolderView((page, distributions) =>
            {
                SentThruFolderTests.Select(distributions, "Old drawings");
                RunningAddin.Until(() => SentThruFolderTests.Find<ListView>(page).Single(l => l.Name == "attachmentsListView").Items.Count > 0 ? "shown" : null);
                SentThruFolderTests.Find<Button>(page).Single(b => b.Name == "modifyButton").PerformClick();
                var inspector = (InspectorClass)RunningAddin.App.ActiveInspector();
                var list = ComposeJobsTests.FormControl<outlook::NORSALIO.Outlook.Main.Form.Attachment.AXListViewHolder>((MailItemClass)inspector.CurrentItem, "AttachmentsList").ListView;
                list.Items[0].Selected = true;
                typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(list, new object[] { new KeyEventArgs(Keys.Delete) });
                RunningAddin.Host.Click(RunningAddin.Host.RibbonButtons("Microsoft.Outlook.Mail.Compose").First(b => b.Id == "SaveAndCloseThru"), inspector);
            });
            RunningAddin.Until(() => RunningAddin.Service.GetDistributionFolders(id).Length == 0 ? "removed" : null);
        }
    }
}
