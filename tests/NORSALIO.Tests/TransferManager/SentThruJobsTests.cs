using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using NORSALIO.Common;
using NORSALIO.Common.Distribution;
using NORSALIO.Distribution;
using NORSALIO.Distribution.Manager;
using NORSALIO.Distribution.Processing;
using NORSALIO.Distribution.Queue;
using NORSALIO.Tests.Server;
using NORSALIO.TransferManager.Distribution;
using NORSALIO.TransferManager.Distribution.Processing;
using NORSALIO.WS;
using Xunit;

namespace NORSALIO.Tests.TransferManager
{
    public class SentThruJobsTests
    {
        /// <summary>The add-in's side: what it hears of the distributions it queued.</summary>
        private class AddinListener : IDistributionListener, IServerChangeListener
        {
            public readonly List<string> Heard = new List<string>();

            public bool DistributionCreated(DistributionCreate create)
            {
                Heard.Add("created " + create.Created.Subject);
                return true;
            }

            public bool DistributionUpdated(DistributionUpdate update)
            {
                Heard.Add("updated " + update.NotEmptySubject);
                return true;
            }

            public void DistributionError(IDistribution distribution)
            {
                Heard.Add("error " + distribution.NotEmptySubject);
            }

            public bool DistributionDeleted(IDistribution distribution)
            {
                Heard.Add("deleted " + distribution.NotEmptySubject);
                return true;
            }

            public void ServerChanged()
            {
            }
        }

        /// <summary>
        /// Job 7, as the Transfer Manager's context joins the distribution system: distributions
        /// the add-in queues are sent by the background processors with CreateDistribution2; the
        /// listener hears of each once, of the sent one as created, of one the server refuses as
        /// an error.
        /// </summary>
        [Fact]
        public void DistributionsQueuedByTheAddinAreSentInTheBackground()
        {
            using (SignedInService signedIn = new SignedInService())
            {
                IFTHWebService service = signedIn.Service;
                NORSALIOFolderData reports = service.CreateFolder(signedIn.Home.FolderID, "Reports");

                AddinListener listener = new AddinListener();
                DistributionQueue queue = new DistributionQueue();
                DistributionManager manager = new DistributionManager(queue);
                PendingDistributionTaskVisitor pending = new PendingDistributionTaskVisitor(listener, signedIn.Factory, new AttachmentValidator());
                DistributionProcessor errors = new DistributionProcessor(queue, DistributionStatus.ERROR, new ErrorDistributionTaskVisitor(listener, listener));
                DistributionProcessor waiting = new DistributionProcessor(queue, DistributionStatus.WAITING, pending, errors);
                DistributionSystem system = new DistributionSystem(manager, new DistributionProcessor(queue, DistributionStatus.PENDING, pending, waiting), listener, queue);
                system.Uploader = new DistributionProcessor(queue, DistributionStatus.NOT_UPLOADED,
                    new NotUploadedDistributionTaskVisitor(null, new AttachmentValidator()));
                system.Init();
                try
                {
                    manager.CreateDistribution(Info(signedIn.Server, "Q3 figures", "bob@example.org", reports));
                    manager.CreateDistribution(Info(signedIn.Server, "Old figures", "bob at example", reports));
                    Pump(delegate { return listener.Heard.Count >= 2; });
                    // The failed one is reported once, not on every tick of its processor.
                    Pump(delegate { return false; }, 2500);
                }
                finally
                {
                    system.Shutdown();
                }

                Assert.Equal(new[] { "created Q3 figures", "error Old figures" }, listener.Heard.ToArray());
                NORSALIODistributionData[] sent = service.GetDistributions(0, 10);
                Assert.Single(sent);
                Assert.Equal("Q3 figures", sent[0].Subject);
                Assert.Equal(reports.FolderID, service.GetDistributionFolders(sent[0].DistributionID)[0].FolderID);
                Assert.Equal(DistributionStatus.Failed, queue.FindAll(DistributionStatus.Failed)[0].Status);
            }
        }

        private static CreateDistributionInfo Info(IServerKey server, string subject, string to, NORSALIOFolderData folder)
        {
            return new CreateDistributionInfo(server, new RecipientAddresses(new[] { to }, null, null),
                subject, "See the folder.", UniversalDateTime.Now + TimeSpan.FromDays(7), false, "", "",
                new List<IAttachment> { new RemoteAttachment(FileFolderType.Folder, folder.Name, folder.FolderID) }, -1);
        }

        /// <summary>Runs the GUI thread's messages (the processors' timers) until done or the time is up.</summary>
        private static void Pump(Func<bool> done, int milliseconds = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
