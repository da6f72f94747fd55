using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using NORSALIO.Browser.Model;
using NORSALIO.Tests.Server;
using NORSALIO.TransferManager;
using NORSALIO.TransferManager.Explorer;
using NORSALIO.WS;
using Xunit;

namespace NORSALIO.Tests.TransferManager
{
    /// <summary>
    /// The Transfer Manager started as its Main starts it (TransferManagerStartup, the explorer as
    /// the initial form) against the server stand-in, with the default connection in the user's
    /// settings. Its IPC channel is the program's own: no other Transfer Manager may run.
    /// </summary>
    public class StartupTests
    {
        private const string Connections = @"Software\THRU\Client\Connections";

        [Fact]
        public void ExplorerLogsInShowsTheHomeFolderAndNavigatesIntoItAndBack()
        {
            string previousDefault = (string)Registry.CurrentUser.CreateSubKey(Connections).GetValue("DefaultServer");
            using (LocalServer server = new LocalServer())
            {
                ConnectionParameters cp = new ConnectionParameters(server.SiteUrl, LocalServer.User, LocalServer.Password);
                TransferManagerStartup tm = null;
                try
                {
                    new WinRegistryCPStore().SaveConnectionParams(cp, true);
                    tm = new TransferManagerStartup();
                    tm.Init();
                    IExplorerMediator explorer = (IExplorerMediator)tm.TmContext.GetObject("ExplorerMediator");
                    IFTHWebService service = ((IFTHWebServiceFactory)tm.TmContext.GetObject("WebServiceFactory")).CreateSilentWebService(ServerKeys.Default);
                    NORSALIOFolderData home = service.GetFolderByName(service.GetRootFolder().FolderID, LocalServer.User);
                    service.CreateFolder(home.FolderID, "Reports");

                    tm.ShowInitialForm(new TmStartupParams());

                    IFolder homeFolder = (IFolder)Until(() => Child(explorer.Model, explorer.Model.CurrentFolder, LocalServer.User));
                    explorer.Browser.Navigate(homeFolder);
                    Until(() => explorer.Model.CurrentFolder.Equals(homeFolder) ? Child(explorer.Model, homeFolder, "Reports") : null);
                    explorer.Browser.GoUp();
                    Until(() => explorer.Model.CurrentFolder.Equals(homeFolder) ? null : explorer.Model.CurrentFolder);
                    Assert.NotNull(Child(explorer.Model, explorer.Model.CurrentFolder, LocalServer.User));
                }
                finally
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
                    if (tm != null) tm.Dispose();
                    RegistryKey connections = Registry.CurrentUser.CreateSubKey(Connections);
                    connections.DeleteSubKeyTree(new ServerKey(cp).ToString(), false);
                    if (previousDefault == null) connections.DeleteValue("DefaultServer", false);
                    else connections.SetValue("DefaultServer", previousDefault);
                }
            }
        }

        private static IModelEntry Child(IModel model, IModelEntry folder, string name)
        {
            return model.GetChildren(folder).FirstOrDefault(entry => entry.Name == name);
        }

        /// <summary>
        /// Runs the window's messages until the condition gives a value (at most 30 s).
        /// </summary>
        private static T Until<T>(Func<T> condition) where T : class
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                T result = condition();
                if (result != null) return result;
                System.Threading.Thread.Sleep(50);
            }
            throw new TimeoutException("The explorer did not get there in time.");
        }
    }
}
