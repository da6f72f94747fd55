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
    /// The Transfer Manager started as its Main starts it against the server stand-in, with the
    /// default connection in the user's settings. Its IPC channel is the program's own: no other
    /// Transfer Manager may run on the machine.
    /// </summary>
    public class StartupTests
    {
        private const string Connections = @"Software\THRU\Client\Connections";

        /// <summary>
        /// The run happens in an application domain of its own: the program's remoting
        /// registrations (its IPC channel, ConfigSync) are those of a process of its own.
        /// </summary>
        [Fact]
        public void ExplorerLogsInShowsTheHomeFolderAndNavigatesIntoItAndBack()
        {
            using (LocalServer server = new LocalServer())
            {
                AppDomain domain = AppDomain.CreateDomain("TransferManager", null, AppDomain.CurrentDomain.SetupInformation);
                try
                {
                    Run run = (Run)domain.CreateInstanceAndUnwrap(typeof(Run).Assembly.FullName, typeof(Run).FullName);
                    Assert.Equal("alice > Reports > up", run.StartAndBrowse(server.SiteUrl));
                }
                finally
                {
                    AppDomain.Unload(domain);
                }
            }
        }

        /// <summary>
        /// The start as Main does it (TransferManagerStartup, the explorer as the initial form);
        /// tells what the explorer showed: the home folder at the root, its subfolder after
        /// navigating into it, the root again after going up.
        /// </summary>
        public class Run : MarshalByRefObject
        {
            public string StartAndBrowse(string siteUrl)
            {
                string previousDefault = (string)Registry.CurrentUser.CreateSubKey(Connections).GetValue("DefaultServer");
                ConnectionParameters cp = new ConnectionParameters(siteUrl, LocalServer.User, LocalServer.Password);
                new WinRegistryCPStore().SaveConnectionParams(cp, true);
                TransferManagerStartup tm = new TransferManagerStartup();
                try
                {
                    tm.Init();
                    IExplorerMediator explorer = (IExplorerMediator)tm.TmContext.GetObject("ExplorerMediator");
                    IFTHWebService service = ((IFTHWebServiceFactory)tm.TmContext.GetObject("WebServiceFactory")).CreateSilentWebService(ServerKeys.Default);
                    NORSALIOFolderData home = service.GetFolderByName(service.GetRootFolder().FolderID, LocalServer.User);
                    service.CreateFolder(home.FolderID, "Reports");

                    tm.ShowInitialForm(new TmStartupParams());

                    IFolder homeFolder = (IFolder)Until(() => Child(explorer.Model, explorer.Model.CurrentFolder, LocalServer.User));
                    explorer.Browser.Navigate(homeFolder);
                    IModelEntry reports = Until(() => explorer.Model.CurrentFolder.Equals(homeFolder) ? Child(explorer.Model, homeFolder, "Reports") : null);
                    explorer.Browser.GoUp();
                    IModelEntry back = Until(() => explorer.Model.CurrentFolder.Equals(homeFolder) ? null : Child(explorer.Model, explorer.Model.CurrentFolder, LocalServer.User));
                    return homeFolder.Name + " > " + reports.Name + " > " + (back != null ? "up" : "");
                }
                finally
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
                    tm.Dispose();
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
