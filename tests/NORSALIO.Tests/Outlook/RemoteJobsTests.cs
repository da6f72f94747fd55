using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Office.Interop.Outlook;
using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.Common.Remoting;
using NORSALIO.WS;
using Xunit;

namespace NORSALIO.Tests.Outlook
{
    [Collection(RunningAddin.Collection)]
    public class RemoteJobsTests
    {
        /// <summary>
        /// Another program (the Transfer Manager's "send through THRU") asks the running add-in,
        /// through its remoting object, for a new distribution of server entries: a THRU message
        /// with them opens in Outlook.
        /// </summary>
        [Fact]
        public void AnotherProgramCreatesANewDistribution()
        {
            var folder = RunningAddin.Service.CreateFolder(RunningAddin.Home.FolderID, "Minutes");
            IAddin addin = new RemoteObjectLocator(ApplicationId.NORSALIOOutlookAddIn).GetObject<IAddin>("Addin");
            var attachments = new List<IAttachment> { new RemoteAttachment(FileFolderType.Folder, "Minutes", folder.FolderID) };
            InspectorClass before = RunningAddin.App.ActiveInspector() as InspectorClass;
            // The other program calls from its own thread; the add-in does the work on Outlook's.
            Task call = Task.Run(() => addin.CreateNewDistribution(attachments, ServerKeys.Default));
            var inspector = RunningAddin.Until(() => call.IsCompleted && RunningAddin.App.ActiveInspector() != before ? RunningAddin.App.ActiveInspector() as InspectorClass : null);
            call.Wait();
            var item = (MailItemClass)inspector.CurrentItem;
            Assert.Equal("IPM.Note.THRU Message", item.MessageClass);
            Assert.Equal(new[] { "Minutes" }, ComposeJobsTests.Listed(item));
            inspector.Close(OlInspectorClose.olDiscard);
        }
    }
}
