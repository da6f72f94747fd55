using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace NORSALIO.Tests.Outlook
{
    [Collection(RunningAddin.Collection)]
    public class SendJobsTests
    {
        /// <summary>The item of the subject in the folder of the name (null when none is).</summary>
        internal static MailItemClass FolderItem(string folderName, string subject)
        {
            foreach (MAPIFolder folder in ((NameSpaceClass)RunningAddin.App.Session).Root.Folders)
                if (folder.Name == folderName)
                    foreach (object o in folder.Items)
                    {
                        var mail = o as MailItemClass;
                        if (mail != null && mail.Subject == subject) return mail;
                    }
            return null;
        }

        /// <summary>
        /// Send THRU from the compose ribbon: the valid distribution is moved to the Sent THRU
        /// folder and handed to the Transfer Manager, which the add-in starts from its installation
        /// folder; the Transfer Manager creates it on the server and the add-in's listener deletes
        /// the posted item.
        /// </summary>
        [Fact]
        public void SendThruHandsTheDistributionToTheTransferManager()
        {
            RunningAddin.Service.CreateFolder(RunningAddin.Home.FolderID, "Specs");
            InspectorClass inspector = ComposeJobsTests.NewThruMessage();
            var item = (MailItemClass)inspector.CurrentItem;
            item.To = "bob@example.org";
            item.Subject = "Specs for Bob";
            ComposeJobsTests.AttachThruFiles(item, "Specs");
            var send = RunningAddin.Host.RibbonButtons("Microsoft.Outlook.Mail.Compose").First(b => b.Id == "SendThru");
            string shown = RunningAddin.WithDialogs(() => RunningAddin.Host.Click(send, inspector), DialogResult.OK);
            Assert.Equal("", shown);
            Assert.True(inspector.Closed);
            var posted = FolderItem("Sent THRU", "Specs for Bob");
            Assert.Equal("Sent THRU", posted.Folder.Name);
            RunningAddin.Until(() => FolderItem("Sent THRU", "Specs for Bob") == null ? "deleted" : null);
            Assert.Contains(RunningAddin.Service.GetDistributions(0, 10), d => d.Subject == "Specs for Bob");
        }
    
        /// <summary>An empty To field: the add-in's own validation message, and the message stays open in Drafts.</summary>
        [Fact]
        public void SendThruWithoutRecipientsShowsTheValidationError()
        {
            InspectorClass inspector = ComposeJobsTests.NewThruMessage();
            var item = (MailItemClass)inspector.CurrentItem;
            item.Subject = "Nobody";
            var send = RunningAddin.Host.RibbonButtons("Microsoft.Outlook.Mail.Compose").First(b => b.Id == "SendThru");
            string shown = RunningAddin.WithDialogs(() => RunningAddin.Host.Click(send, inspector), DialogResult.OK);
            Assert.Contains("Please enter distribution recipient(s) in the To field.", shown);
            Assert.False(inspector.Closed);
            Assert.Equal("Drafts", item.Folder.Name);
            inspector.Close(OlInspectorClose.olDiscard);
        }
    }
}
