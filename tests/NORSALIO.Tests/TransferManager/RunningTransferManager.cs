using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using NORSALIO.Tests.Server;
using NORSALIO.TransferManager;
using NORSALIO.WS;
using Xunit;

namespace NORSALIO.Tests.TransferManager
{
    /// <summary>
    /// The Transfer Manager of the test process, started once as its Main starts it
    /// (TransferManagerStartup, the explorer as the initial form) against the server stand-in,
    /// with the default connection in the user's settings. The remoting objects a start registers
    /// stay registered for as long as the process lives, so the program starts once per process,
    /// as it does on its own; the tests that need it share it (the collection below) and it
    /// stops after the last of them. Its IPC channel is the program's own: no other Transfer
    /// Manager may run.
    /// </summary>
    public class RunningTransferManager : IDisposable
    {
        public const string Collection = "Transfer Manager";

        private const string Connections = @"Software\THRU\Client\Connections";

        private static TransferManagerStartup tm;
        private static Exception failure;
        private static LocalServer server;
        private static ConnectionParameters cp;
        private static string previousDefault;

        public static TransferManagerStartup Tm
        {
            get
            {
                // A start that failed is not tried again: its objects stay registered.
                if (tm == null && failure == null) Start();
                if (failure != null) throw new InvalidOperationException("The Transfer Manager did not start.", failure);
                return tm;
            }
        }

        public static IFTHWebService Service
        {
            get { return ((IFTHWebServiceFactory)Tm.TmContext.GetObject("WebServiceFactory")).CreateSilentWebService(ServerKeys.Default); }
        }

        private static void Start()
        {
            previousDefault = (string)Registry.CurrentUser.CreateSubKey(Connections).GetValue("DefaultServer");
            server = new LocalServer();
            cp = new ConnectionParameters(server.SiteUrl, LocalServer.User, LocalServer.Password);
            new WinRegistryCPStore().SaveConnectionParams(cp, true);
            try
            {
                TransferManagerStartup startup = new TransferManagerStartup();
                AsTheWindowThread(delegate
                {
                    startup.Init();
                    startup.ShowInitialForm(new TmStartupParams());
                });
                tm = startup;
            }
            catch (Exception e)
            {
                failure = e;
            }
        }

        /// <summary>
        /// Runs a step as the program's window thread runs it: what the step starts in the
        /// background (BackgroundWorker) reports back through this thread's window messages, which
        /// Until pumps, and not through the test runner's context, which would wait for it after
        /// the test while the window thread no longer pumps.
        /// </summary>
        public static void AsTheWindowThread(Action step)
        {
            SynchronizationContext runner = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                step();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(runner);
            }
        }

        /// <summary>After the last test: the program stopped, the user's settings as they were, the server stopped.</summary>
        public void Dispose()
        {
            if (server == null) return;
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
            if (tm != null) tm.Dispose();
            RegistryKey connections = Registry.CurrentUser.CreateSubKey(Connections);
            connections.DeleteSubKeyTree(new ServerKey(cp).ToString(), false);
            if (previousDefault == null) connections.DeleteValue("DefaultServer", false);
            else connections.SetValue("DefaultServer", previousDefault);
            server.Dispose();
        }

        /// <summary>
        /// Runs the window's messages until the condition gives a value (at most 30 s).
        /// </summary>
        public static T Until<T>(Func<T> condition) where T : class
        {
            return WindowMessages.Until(condition, "The Transfer Manager");
        }
    }

    [CollectionDefinition(RunningTransferManager.Collection)]
    public class RunningTransferManagerCollection : ICollectionFixture<RunningTransferManager>
    {
    }
}
