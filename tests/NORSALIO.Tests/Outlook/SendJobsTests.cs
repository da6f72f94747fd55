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
            Send("Specs for Bob", "Specs");
            Assert.Contains(RunningAddin.Service.GetDistributions(0, 10), d => d.Subject == "Specs for Bob");
        }

        /// <summary>
        /// Sends a new THRU message of the subject to bob with a new server folder of the name;
        /// returns once the add-in's listener deleted the posted item.
        /// </summary>
        internal static void Send(string subject, string folder)
        {
            RunningAddin.Service.CreateFolder(RunningAddin.Home.FolderID, folder);
            InspectorClass inspector = ComposeJobsTests.NewThruMessage();
            var item = (MailItemClass)inspector.CurrentItem;
            item.To = "bob@example.org";
            item.Subject = subject;
            ComposeJobsTests.AttachThruFiles(item, folder);
            var send = RunningAddin.Host.RibbonButtons("Microsoft.Outlook.Mail.Compose").First(b => b.Id == "SendThru");
            string shown = RunningAddin.WithDialogs(() => RunningAddin.Host.Click(send, inspector), DialogResult.OK);
            Assert.Equal("", shown);
            Assert.True(inspector.Closed);
            Assert.Equal("Sent THRU", FolderItem("Sent THRU", subject).Folder.Name);
            RunningAddin.Until(() => FolderItem("Sent THRU", subject) == null ? "deleted" : null);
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
