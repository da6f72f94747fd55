/*
 * Checks that the THRU answer commands on a received message each open a THRU draft. Receive
 * delivers a message from dave to the user and carol. Opened runs a click, waits for a new active
 * inspector, checks the draft's message class, folder, expiry and notification property, then
 * closes it with discard and returns the item. The test runs the three commands first from the
 * explorer's bar, then from the read inspector's ribbon, and compares the subjects and, for the
 * bar, the recipients.
 */
using System.Linq;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace NORSALIO.Tests.Outlook
{
    [Collection(RunningAddin.Collection)]
    public class RespondJobsTests
    {
        /// <summary>
        /// The sender gives the replies an address, and the second recipient is what a reply to all
        /// must keep.
        /// </summary>
        private static MailItemClass Receive(string subject)
        {
            var mail = new MailItemClass(RunningAddin.App, "IPM.Note");
            mail.Subject = subject;
            mail.Body = "See the plans.";
            mail.Recipients.Add(RunningAddin.App.UserAddress);
            mail.Recipients.Add("carol@example.org");
            mail.Deliver("Dave", "dave@example.org", null);
            return mail;
        }

        private static MailItemClass Opened(System.Action click)
        {
            // Taken before the click, so the wait below ends only once a different inspector is
            // active.
            InspectorClass before = RunningAddin.App.ActiveInspector() as InspectorClass;
            click();
            var inspector = RunningAddin.Until(() => RunningAddin.App.ActiveInspector() != before ? RunningAddin.App.ActiveInspector() as InspectorClass : null);
            var item = (MailItemClass)inspector.CurrentItem;
            Assert.Equal("IPM.Note.THRU Message", item.MessageClass);
            Assert.Equal("Drafts", item.Folder.Name);
            // Both bounds are strict: the expiry must lie after now and before a year from now.
            Assert.True(item.ExpiryTime > System.DateTime.Now && item.ExpiryTime < System.DateTime.Now.AddYears(1));
            Assert.Equal(true, item.ItemProperties["notifyCollect"].Value);
            inspector.Close(OlInspectorClose.olDiscard);
            return item;
        }

        /// <summary>
        /// Reply THRU, Reply to All THRU and Forward THRU on a received message, from the
        /// explorer's bar for the selected message and from the read inspector's ribbon: each opens
        /// a THRU message in Drafts answering the message (a reply, a reply to all, a forward) with
        /// the default expiry date and the notification of collection on.
        /// </summary>
        [Fact]
        public void ReplyReplyAllAndForwardThru()
        {
            MailItemClass received = Receive("Plans");
            var explorer = (ExplorerClass)RunningAddin.App.ActiveExplorer();
            explorer.Select(received);
            var bar = (Microsoft.Office.Core.CommandBarClass)explorer.Bars["Thru."];
            // ToList runs every click at once and in caption order, so each draft is opened and
            // closed before the next click.
            var answers = new[] { "Reply THRU", "Reply to All THRU", "Forward THRU" }
                .Select(caption => Opened(() => bar.ControlList.All.First(c => c.Caption == caption).Execute())).ToList();
            Assert.Equal(new[] { "RE: Plans", "RE: Plans", "FW: Plans" }, answers.Select(a => a.Subject));
            Assert.Equal("dave@example.org", answers[0].To);
            Assert.Contains("carol@example.org", answers[1].To);
            // A forward takes no recipient from the received message, so To stays empty.
            Assert.Equal("", answers[2].To);

            received.Display();
            // The inspector opened by Display is the one each ribbon click below is given.
            var reading = (InspectorClass)RunningAddin.App.ActiveInspector();
            answers = new[] { "ReplyThru", "ReplyAllThru", "ForwardThru" }
                .Select(id => RunningAddin.Host.RibbonButtons("Microsoft.Outlook.Mail.Read").First(b => b.Id == id))
                .Select(button => Opened(() => RunningAddin.Host.Click(button, reading))).ToList();
            Assert.Equal(new[] { "RE: Plans", "RE: Plans", "FW: Plans" }, answers.Select(a => a.Subject));
            reading.Close(OlInspectorClose.olDiscard);
        }
    }
}
