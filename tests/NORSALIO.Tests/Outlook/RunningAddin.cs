using System;
using System.IO;
using Application = System.Windows.Forms.Application;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;
using NORSALIO.Tests.Server;
using NORSALIO.WS;
using OutlookHost;
using Xunit;

namespace NORSALIO.Tests.Outlook
{
    /// <summary>
    /// The add-in of the test process, started once through Connect by the example host (as Outlook
    /// starts it) against the server stand-in: the installation folder the host records holds the
    /// form templates and THRU.config naming the server, and the user's settings keep the password.
    /// The add-in registers its remoting names once per process, so the Outlook tests share it (the
    /// collection below); it quits after the last of them unless a test quit it before.
    /// </summary>
    public class RunningAddin : IDisposable
    {
        public const string Collection = "Outlook add-in";

        private const string Connections = @"Software\THRU\Client\Connections";

        private static AddinHost host;
        private static Exception failure;
        private static LocalServer server;
        private static ConnectionParameters cp;
        private static string previousDefault;
        private static string installation;
        private static bool quit;

        public static AddinHost Host
        {
            get
            {
                // A start that failed is not tried again: its objects stay registered.
                if (host == null && failure == null) Start();
                if (failure != null) throw new InvalidOperationException("The add-in did not start.", failure);
                return host;
            }
        }

        public static ApplicationClass App
        {
            get { return Host.Application; }
        }

        public static LocalServer Server
        {
            get { return Host == null ? null : server; }
        }

        private static void Start()
        {
            previousDefault = (string)Registry.CurrentUser.CreateSubKey(Connections).GetValue("DefaultServer");
            server = new LocalServer();
            installation = Path.Combine(Path.GetTempPath(), "thru-outlook-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(installation);
            foreach (string form in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.oft"))
                File.Copy(form, Path.Combine(installation, Path.GetFileName(form)));
            File.WriteAllText(Path.Combine(installation, "THRU.config"),
                "[THRUConfiguration]\r\nTHRUServerUrl=" + server.SiteUrl + "\r\n");
            cp = new ConnectionParameters(server.SiteUrl, LocalServer.User, LocalServer.Password);
            new WinRegistryCPStore().SaveConnectionParams(cp, true);
            try
            {
                var started = new AddinHost(Program.NewApplication("12.0.0.6423", "user@example.com"));
                started.InstallationPath = installation;
                started.Start();
                // The add-in builds the explorer's buttons once Outlook's message loop runs.
                Application.DoEvents();
                host = started;
            }
            catch (Exception e)
            {
                failure = e;
            }
        }

        /// <summary>Outlook's end (once): Quit, then OnBeginShutdown and OnDisconnection.</summary>
        public static void Quit()
        {
            if (quit) return;
            quit = true;
            Host.Quit();
        }

        /// <summary>After the last test: the add-in stopped, the user's settings as they were, the server stopped.</summary>
        public void Dispose()
        {
            if (server == null) return;
            if (host != null) Quit();
            RegistryKey connections = Registry.CurrentUser.CreateSubKey(Connections);
            connections.DeleteSubKeyTree(new ServerKey(cp).ToString(), false);
            if (previousDefault == null) connections.DeleteValue("DefaultServer", false);
            else connections.SetValue("DefaultServer", previousDefault);
            server.Dispose();
            Directory.Delete(installation, true);
        }

        /// <summary>Runs the host's messages until the condition gives a value (at most 30 s).</summary>
        public static T Until<T>(Func<T> condition) where T : class
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                T result = condition();
                if (result != null) return result;
                System.Threading.Thread.Sleep(50);
            }
            throw new TimeoutException("The add-in did not get there in time.");
        }
    }

    [CollectionDefinition(RunningAddin.Collection)]
    public class RunningAddinCollection : ICollectionFixture<RunningAddin>
    {
    }
}
