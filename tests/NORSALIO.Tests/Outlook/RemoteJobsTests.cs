using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;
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

        /// <summary>
        /// Send THRU in the Transfer Manager while Outlook runs: it sees no OUTLOOK process under
        /// Mono and starts Outlook's registered program, which hands over to the running host and
        /// ends; the Transfer Manager gets the running add-in.
        /// </summary>
        [Fact]
        public void TransferManagerStartingOutlookReachesTheRunningOne()
        {
            string script = Path.Combine(RunningAddin.Host.InstallationPath, "outlook.sh");
            File.WriteAllText(script, "#!/bin/sh\nexec mono \"" + Server.LocalServer.BuiltProgram(Path.Combine("stubs", "Outlook", "ExampleHost"), "OutlookExampleHost.exe") + "\"\n");
            Process.Start("chmod", "+x " + script).WaitForExit();
            const string clsid = "{0006F03A-0000-0000-C000-000000000046}";
            Registry.ClassesRoot.CreateSubKey(@"Outlook.Application\CLSID").SetValue("", clsid);
            Registry.ClassesRoot.CreateSubKey(@"CLSID\" + clsid + @"\LocalServer32").SetValue("", script);
            bool handedOver = false;
            RunningAddin.Host.HandedOver += () => handedOver = true;
            try
            {
                // The Transfer Manager calls from its own process; the add-in answers on Outlook's thread.
                var start = Task.Run(() => new NORSALIO.TransferManager.Explorer.Utils.OutlookAddinUtil(new RemoteObjectLocator(ApplicationId.NORSALIOOutlookAddIn), "Addin").StartAddin().State);
                RunningAddin.Until(() => start.IsCompleted && handedOver ? "handed over" : null);
                Assert.Equal(AddinState.STARTED, start.Result);
            }
            finally
            {
                Registry.ClassesRoot.DeleteSubKeyTree("Outlook.Application");
                Registry.ClassesRoot.DeleteSubKeyTree(@"CLSID\" + clsid);
            }
        }
    }
}
