/*
 * Walks the explorer of the already running Transfer Manager into the user's home folder and back
 * up. A folder is created on the server first. Each later step then polls the explorer model until
 * the expected entry or current folder shows up, instead of asserting at once.
 */
using System;
using System.Linq;
using NORSALIO.Browser.Model;
using NORSALIO.Tests.Server;
using NORSALIO.TransferManager;
using NORSALIO.TransferManager.Explorer;
using NORSALIO.WS;
using Xunit;

namespace NORSALIO.Tests.TransferManager
{
    /// <summary>
    /// The Transfer Manager started as its Main starts it (RunningTransferManager) against the
    /// server stand-in, with the default connection in the user's settings.
    /// </summary>
    [Collection(RunningTransferManager.Collection)]
    public class StartupTests
    {
        [Fact]
        public void ExplorerLogsInShowsTheHomeFolderAndNavigatesIntoItAndBack()
        {
            TransferManagerStartup tm = RunningTransferManager.Tm;
            IExplorerMediator explorer = (IExplorerMediator)tm.TmContext.GetObject("ExplorerMediator");
            IFTHWebService service = RunningTransferManager.Service;
            // The home folder is the root's child named after the test user, and Reports is made
            // there before navigating, so it must be listed once the explorer enters home.
            NORSALIOFolderData home = service.GetFolderByName(service.GetRootFolder().FolderID, LocalServer.User);
            service.CreateFolder(home.FolderID, "Reports");

            IFolder homeFolder = (IFolder)Until(() => Child(explorer.Model, explorer.Model.CurrentFolder, LocalServer.User));
            explorer.Browser.Navigate(homeFolder);
            Until(() => explorer.Model.CurrentFolder.Equals(homeFolder) ? Child(explorer.Model, homeFolder, "Reports") : null);
            explorer.Browser.GoUp();
            // Waits until the current folder is no longer home and returns it; the assert below
            // then expects the user's folder among its children, so it must be home's parent.
            Until(() => explorer.Model.CurrentFolder.Equals(homeFolder) ? null : explorer.Model.CurrentFolder);
            Assert.NotNull(Child(explorer.Model, explorer.Model.CurrentFolder, LocalServer.User));
        }

        /// <summary>
        /// Exact, case-sensitive name match that gives null when no child has the name, which keeps
        /// Until waiting.
        /// </summary>
        private static IModelEntry Child(IModel model, IModelEntry folder, string name)
        {
            return model.GetChildren(folder).FirstOrDefault(entry => entry.Name == name);
        }

        private static T Until<T>(Func<T> condition) where T : class
        {
            return RunningTransferManager.Until(condition);
        }
    }
}
