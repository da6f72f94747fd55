using System.Collections.Generic;
using NORSALIO.Tests.Server;
using NORSALIO.WS;
using Xunit;

namespace NORSALIO.Tests.Browser
{
    public class PathResolverTests
    {
        /// <summary>
        /// As the browser opens a folder by its path: each name is looked up under the folder
        /// before it; a path that runs out reports the folders found and the names left.
        /// </summary>
        [Fact]
        public void PathResolvesFolderByFolderAndReportsTheMissingRest()
        {
            using (SignedInService signedIn = new SignedInService())
            {
                IFTHWebService service = signedIn.Service;
                NORSALIOFolderData root = service.GetRootFolder();
                NORSALIOFolderData home = signedIn.Home;
                NORSALIOFolderData reports = service.CreateFolder(home.FolderID, "Reports");
                NORSALIOFolderData year = service.CreateFolder(reports.FolderID, "2024");
                PathResolver resolver = new PathResolver(service);

                Assert.Equal(new[] { root.FolderID, home.FolderID, reports.FolderID, year.FolderID },
                    Ids(resolver.ResolveFolder(@"\" + root.Name + @"\" + home.Name + @"\Reports\\2024/")));

                PathResolutionException e = Assert.Throws<PathResolutionException>(
                    () => resolver.ResolveFolder("/" + root.Name + "/" + home.Name + "/Reports/2025/Q1"));
                Assert.Equal(new[] { root.FolderID, home.FolderID, reports.FolderID }, Ids(e.ResolvedPath));
                Assert.Equal(new[] { "2025", "Q1" }, e.NotResolvedPath);
            }
        }

        private static List<int> Ids(List<NORSALIOFolderData> folders)
        {
            return folders.ConvertAll(folder => folder.FolderID);
        }
    }
}
