using System.Collections.Generic;
using Microsoft.Win32;
using NORSALIO.Config;
using NORSALIO.Tests.Server;
using NORSALIO.WS;
using Xunit;

namespace NORSALIO.Tests.Browser
{
    public class PathResolverTests
    {
        private class Model : ConfigurationModel, IWritableConfigurationModel
        {
            public void ApplyChanges() { }
            public void DiscardChanges() { }
        }

        /// <summary>
        /// As the browser opens a folder by its path: each name is looked up under the folder
        /// before it; a path that runs out reports the folders found and the names left.
        /// </summary>
        [Fact]
        public void PathResolvesFolderByFolderAndReportsTheMissingRest()
        {
            using (LocalServer server = new LocalServer())
            using (FTHWSContext context = new FTHWSContext(null, FTHWSConsts.TransferManagerAppId, new Model()))
            {
                ConnectionParameters cp = new ConnectionParameters(server.SiteUrl, LocalServer.User, LocalServer.Password);
                try
                {
                    // A server the registry has read once can take new parameters.
                    context.CPRegistry.GetConnectionParameters(cp.Server);
                    context.CPRegistry.UpdateConnectionParameters(cp.Server, cp);
                    IFTHWebService service = context.NORSALIOWebServiceFactory.CreateSilentWebService(cp.Server);
                    NORSALIOFolderData root = service.GetRootFolder();
                    NORSALIOFolderData home = service.GetFolderByName(root.FolderID, LocalServer.User);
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
                finally
                {
                    // The parameters went to the user's registry: leave it as it was.
                    Registry.CurrentUser.OpenSubKey(@"Software\THRU\Client\Connections", true)
                        .DeleteSubKeyTree(cp.Server.ToString(), false);
                }
            }
        }

        private static List<int> Ids(List<NORSALIOFolderData> folders)
        {
            return folders.ConvertAll(folder => folder.FolderID);
        }
    }
}
