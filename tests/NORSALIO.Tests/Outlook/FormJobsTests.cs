extern alias outlook;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using NORSALIO.Common;
using Xunit;

namespace NORSALIO.Tests.Outlook
{
    [Collection(RunningAddin.Collection)]
    public class FormJobsTests
    {
        /// <summary>
        /// The start published both THRU forms with the product's version; another check leaves
        /// them as they are, and a form of an older version (the product was updated) is published
        /// anew.
        /// </summary>
        [Fact]
        public void FormsArePublishedOnceAndAgainForANewVersion()
        {
            var publisher = EditJobsTests.AddinObject<outlook::NORSALIO.Outlook.Main.IFormPublisher>();
            var form = new FormDescriptionClass(RunningAddin.App, "IPM.Note.THRU Message");
            Assert.Equal(Product.Version, form.Version);
            Assert.Equal(Product.Version, new FormDescriptionClass(RunningAddin.App, "IPM.Note.Edit THRU Message").Version);

            publisher.PublishFormsIfNeeded();
            Assert.Same(form.Template, new FormDescriptionClass(RunningAddin.App, "IPM.Note.THRU Message").Template);

            form.Version = "1.6.0";
            form.PublishForm(OlFormRegistry.olPersonalRegistry);
            publisher.PublishFormsIfNeeded();
            var republished = new FormDescriptionClass(RunningAddin.App, "IPM.Note.THRU Message");
            Assert.Equal(Product.Version, republished.Version);
            Assert.NotSame(form.Template, republished.Template);
        }

        /// <summary>
        /// A new THRU message in Outlook 2007: the add-in gives the message region and the private
        /// message region where the server offers private messages. In the explorer the standard
        /// Forward button is disabled while a THRU item is selected.
        /// </summary>
        [Fact]
        public void ProtectedMessageRegionAndStandardForwardBlocked()
        {
            InspectorClass inspector = ComposeJobsTests.NewThruMessage();
            var item = (MailItemClass)inspector.CurrentItem;
            var regions = RunningAddin.Host.ShowFormRegions(inspector);
            Assert.Equal(new[] { "THRU Message", "Private Message" }, regions.Select(r => r.Name));

            var explorer = (ExplorerClass)RunningAddin.App.ActiveExplorer();
            var forward = (CommandBarControlClass)explorer.Bars.FindControl(MsoControlType.msoControlButton, 356, null, null);
            explorer.Select(item);
            Assert.False(forward.Enabled);
            var mail = new MailItemClass(RunningAddin.App, "IPM.Note");
            mail.Subject = "Lunch";
            mail.Deliver("Dave", "dave@example.org", null);
            explorer.Select(mail);
            Assert.True(forward.Enabled);
            inspector.Close(OlInspectorClose.olDiscard);
        }
    }
}
