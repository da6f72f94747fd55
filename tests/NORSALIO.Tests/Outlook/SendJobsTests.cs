extern alias outlook;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;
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
        /// Send THRU from the compose ribbon: the valid distribution (typed into the form's
        /// controls) is moved to the Sent THRU folder and handed to the Transfer Manager, which the
        /// add-in starts from its installation folder; the Transfer Manager creates it on the server
        /// with the body, password and private message, and the add-in's listener deletes the posted item.
        /// </summary>
        [Fact]
        public void SendThruHandsTheDistributionToTheTransferManager()
        {
            Send("Specs for Bob", "Specs");
            var sent = RunningAddin.Service.GetDistributions(0, 10).Single(d => d.Subject == "Specs for Bob");
            Assert.Equal(new[] { "bob@example.org" }, sent.ToRecipients.Select(r => r.Email));
            Assert.Contains("The files for Specs for Bob", sent.Message);
            Assert.Equal("pw-Specs", sent.Password);
            Assert.Contains("Only for Bob", sent.SecureMessage);
        }

        /// <summary>
        /// A new THRU message to bob typed into the form's controls (To, Subject, the message, the
        /// password, the private message) with a new server folder of the name attached.
        /// </summary>
        private static InspectorClass Compose(string subject, string folder)
        {
            RunningAddin.Service.CreateFolder(RunningAddin.Home.FolderID, folder);
            InspectorClass inspector = ComposeJobsTests.NewThruMessage();
            var item = (MailItemClass)inspector.CurrentItem;
            ComposeJobsTests.FormControl<MSForms.TextBox>(item, "To").Text = "bob@example.org";
            ComposeJobsTests.FormControl<MSForms.TextBox>(item, "Subject").Text = subject;
            ComposeJobsTests.FormControl<MSForms.TextBox>(item, "Message").Text = "The files for " + subject;
            ComposeJobsTests.FormControl<MSForms.TextBox>(item, "Password").Text = "pw-" + folder;
            ((MSForms.TextBox)((MSForms.UserFormClass)item.FormPages[2]).Controls.Item("tbxProtectedMsg")).Text = "Only for Bob";
            ComposeJobsTests.AttachThruFiles(item, folder);
            return inspector;
        }

        /// <summary>
        /// Sends a new THRU message of the subject to bob with a new server folder of the name;
        /// returns once the add-in's listener deleted the posted item.
        /// </summary>
        internal static void Send(string subject, string folder)
        {
            InspectorClass inspector = Compose(subject, folder);
            var send = RunningAddin.Host.RibbonButtons("Microsoft.Outlook.Mail.Compose").First(b => b.Id == "SendThru");
            string shown = RunningAddin.WithDialogs(() => RunningAddin.Host.Click(send, inspector), DialogResult.OK);
            Assert.Equal("", shown);
            Assert.True(inspector.Closed);
            Assert.Equal("Sent THRU", FolderItem("Sent THRU", subject).Folder.Name);
            RunningAddin.Until(() => FolderItem("Sent THRU", subject) == null ? "deleted" : null);
        }

        /// <summary>
        /// Outlook 2007 edits the message in Word: with Outlook's spelling check before sending on,
        /// a check the user stops asks first, and No keeps the message open in Drafts, not sent.
        /// </summary>
        [Fact]
        public void SendThruAsksWhenTheSpellingCheckIsStopped()
        {
            InspectorClass inspector = Compose("Teh plans", "Plans for spelling");
            var word = (Microsoft.Office.Interop.Word.DocumentClass)inspector.WordEditor;
            word.Misspelt.Add("Teh");
            word.Correct = misspelt => false;
            const string spelling = @"Software\Microsoft\Office\12.0\Outlook\Options\Spelling";
            Registry.CurrentUser.CreateSubKey(spelling).SetValue("Check", 1);
            var send = RunningAddin.Host.RibbonButtons("Microsoft.Outlook.Mail.Compose").First(b => b.Id == "SendThru");
            string asked = null;
            try
            {
                RunningAddin.WithDialogs(() => RunningAddin.Host.Click(send, inspector), DialogResult.No, "MessageBoxForm", box =>
                {
                    asked = (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box);
                    box.DialogResult = DialogResult.No;
                    return true;
                });
            }
            finally
            {
                Registry.CurrentUser.CreateSubKey(spelling).DeleteValue("Check");
            }
            Assert.Equal("The spelling check was stopped before it finished. Do you want to send anyway?", asked);
            Assert.False(inspector.Closed);
            Assert.Equal("Drafts", ((MailItemClass)inspector.CurrentItem).Folder.Name);
            inspector.Close(OlInspectorClose.olDiscard);
        }

        /// <summary>
        /// The HTML a send takes from the message: the body's content once, an unclosed span too,
        /// and a body without body tags refused rather than sent empty.
        /// </summary>
        [Fact]
        public void MessageBodyIsTakenOnce()
        {
            Assert.Equal("<style>p{}</style>a<span x>b</span>", outlook::NORSALIO.Outlook.Main.MessageBodyProcessor.RemoveOLSpan(
                outlook::NORSALIO.Outlook.Main.MessageBodyProcessor.ProcessHTMLBody("<head><style>p{}</style></head><body>a<span x>b</body>")));
            Assert.Throws<System.ArgumentException>(() => outlook::NORSALIO.Outlook.Main.MessageBodyProcessor.ProcessHTMLBody("<p>Hi</p>"));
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
