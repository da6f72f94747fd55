using NORSALIO.Distribution;
using NORSALIO.Tests.Server;
using NORSALIO.WS;
using Xunit;

namespace NORSALIO.Tests.Distribution
{
    public class DistributionFolderUtilTests
    {
        /// <summary>
        /// As the upload of a distribution's local files joins it: the default outbox is the
        /// 'Outbox' subfolder of the home folder, made on first use; each distribution gets a folder
        /// named after its subject, numbered when the name is taken.
        /// </summary>
        [Fact]
        public void DistributionFoldersAreMadeInTheOutboxOfTheHomeFolder()
        {
            using (SignedInService signedIn = new SignedInService())
            {
                IFTHWebService service = signedIn.Service;
                DistributionFolderUtil util = new DistributionFolderUtil();
                util.EnsureUserHomeFolderExists(service);

                NORSALIOFolderData outbox = util.CreateOutbox(util.IdentifyOutbox(signedIn.Config, service), service);
                Assert.Equal("Outbox", outbox.Name);
                Assert.Equal(signedIn.Home.FolderID, outbox.ParentFolderID);

                NORSALIOFolderData first = util.CreateDistributionFolder("Q1: report", outbox, service);
                NORSALIOFolderData second = util.CreateDistributionFolder("Q1: report", outbox, service);
                Assert.Equal("Q1_ report", first.Name);
                Assert.Equal("Q1_ report (2)", second.Name);
                Assert.Equal(outbox.FolderID, util.CreateOutbox(util.IdentifyOutbox(signedIn.Config, service), service).FolderID);
                Assert.Null(util.CheckFolderExists(first.FolderID + 1000, service));
            }
        }
    }
}
