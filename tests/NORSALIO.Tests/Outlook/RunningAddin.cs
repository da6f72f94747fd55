using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Net.Sockets;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using Timer = System.Windows.Forms.Timer;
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
    /// starts it) against the server stand-in: the user's settings hold the server as the default
    /// one with the password (as a first login leaves them); the installation folder the host
    /// records holds the form templates, the Transfer Manager and THRU.config naming the server
    /// (the Transfer Manager applies it when the add-in starts it).
    /// The add-in registers its remoting names once per process, so the Outlook tests share it (the
    /// collection below); it quits after the last of them unless a test quit it before (the
    /// collection's classes run in descending order of their names: AddinQuitTests runs last).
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
        private static FTHWSContext context;

        private class Model : NORSALIO.Config.ConfigurationModel, NORSALIO.Config.IWritableConfigurationModel
        {
            public void ApplyChanges() { }
            public void DiscardChanges() { }
        }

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

        /// <summary>The server as another program of the user sees it (its own context, signed in).</summary>
        public static IFTHWebService Service
        {
            get
            {
                if (Host != null && context == null)
                {
                    context = new FTHWSContext(null, FTHWSConsts.TransferManagerAppId, new Model());
                    context.CPRegistry.GetConnectionParameters(cp.Server);
                    context.CPRegistry.UpdateConnectionParameters(cp.Server, cp);
                }
                return context.NORSALIOWebServiceFactory.CreateSilentWebService(cp.Server);
            }
        }

        /// <summary>The user's home folder on the server.</summary>
        public static NORSALIOFolderData Home
        {
            get { return Service.GetFolderByName(Service.GetRootFolder().FolderID, LocalServer.User); }
        }

        private static void Start()
        {
            previousDefault = (string)Registry.CurrentUser.CreateSubKey(Connections).GetValue("DefaultServer");
            // Private messages are offered on a secure site only: the server on https, its
            // certificate trusted by the user (as one installs a company's own certificate).
            server = new LocalServer(true);
            TrustCertificate(new Uri(server.SiteUrl));
            installation = Path.Combine(Path.GetTempPath(), "thru-outlook-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(installation);
            foreach (string form in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.oft"))
                File.Copy(form, Path.Combine(installation, Path.GetFileName(form)));
            // The Transfer Manager, installed beside the add-in.
            foreach (string file in Directory.GetFiles(Path.GetDirectoryName(LocalServer.BuiltProgram("008_NORSALIOTransferManager", "TransferManager.exe"))))
                File.Copy(file, Path.Combine(installation, Path.GetFileName(file)));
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
                // Mono writes its registry to disk a few seconds after a change; the Transfer
                // Manager that the add-in starts reads the settings from another process.
                foreach (RegistryKey hive in new[] { Registry.CurrentUser, Registry.LocalMachine })
                    using (RegistryKey key = hive.OpenSubKey(@"Software\THRU"))
                        if (key != null) Flush(key);
                host = started;
            }
            catch (Exception e)
            {
                failure = e;
            }
        }

        /// <summary>Adds the site's certificate to the user's trusted roots with Mono's cert-sync.</summary>
        private static void TrustCertificate(Uri site)
        {
            byte[] certificate = null;
            using (TcpClient client = new TcpClient(site.Host, site.Port))
            using (SslStream ssl = new SslStream(client.GetStream(), false, (s, c, chain, errors) => (certificate = c.GetRawCertData()) != null))
                ssl.AuthenticateAsClient(site.Host);
            string pem = Path.Combine(Path.GetTempPath(), "thru-server.pem");
            File.WriteAllText(pem, "-----BEGIN CERTIFICATE-----\n"
                + Convert.ToBase64String(certificate, Base64FormattingOptions.InsertLineBreaks) + "\n-----END CERTIFICATE-----\n");
            using (Process sync = Process.Start(new ProcessStartInfo("cert-sync", "--quiet --user \"" + pem + "\"") { UseShellExecute = false }))
                sync.WaitForExit();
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
            if (context != null) context.Dispose();
            // The Transfer Manager the add-in started from the installation folder, if it did.
            foreach (string process in Directory.GetDirectories("/proc"))
            {
                int id;
                if (int.TryParse(Path.GetFileName(process), out id) && ReadCommandLine(process).Contains(Path.Combine(installation, "TransferManager.exe")))
                    System.Diagnostics.Process.GetProcessById(id).Kill();
            }
            RegistryKey connections = Registry.CurrentUser.CreateSubKey(Connections);
            connections.DeleteSubKeyTree(new ServerKey(cp).ToString(), false);
            if (previousDefault == null) connections.DeleteValue("DefaultServer", false);
            else connections.SetValue("DefaultServer", previousDefault);
            server.Dispose();
            Directory.Delete(installation, true);
        }

        /// <summary>
        /// Runs the call as the user works the dialogs it shows: once a form of the type is shown
        /// and the step gives true, the user is done with it; each other message box is answered with
        /// the answer. Gives the texts the add-in's message boxes logged (Show logs each text).
        /// </summary>
        public static string WithDialogs(System.Action call, DialogResult answer, string formType = null, Func<Form, bool> step = null)
        {
            var shown = new log4net.Appender.MemoryAppender();
            shown.AddFilter(new log4net.Filter.LoggerMatchFilter { LoggerToMatch = "NORSALIO.Common.Show" });
            shown.AddFilter(new log4net.Filter.DenyAllFilter());
            log4net.Config.BasicConfigurator.Configure(shown);
            var user = new Timer { Interval = 100 };
            user.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    if (form.GetType().Name.Contains("MessageBox") && form.GetType().Name != formType) form.DialogResult = answer;
                    else if (form.GetType().Name == formType && form.Visible && step(form)) formType = null;
            };
            user.Start();
            try
            {
                call();
            }
            finally
            {
                user.Dispose();
                ((log4net.Repository.Hierarchy.Hierarchy)log4net.LogManager.GetRepository()).Root.RemoveAppender(shown);
            }
            return string.Join("\n", shown.GetEvents().Select(e => e.RenderedMessage));
        }

        private static void Flush(RegistryKey key)
        {
            foreach (string name in key.GetSubKeyNames())
                using (RegistryKey subKey = key.OpenSubKey(name))
                    Flush(subKey);
            key.Flush();
        }

        private static string ReadCommandLine(string process)
        {
            try { return File.ReadAllText(Path.Combine(process, "cmdline")); }
            catch (IOException) { return ""; }
        }

        /// <summary>Runs the host's messages until the condition gives a value (at most 30 s).</summary>
        public static T Until<T>(Func<T> condition) where T : class
        {
            return WindowMessages.Until(condition, "The add-in");
        }
    }

    [CollectionDefinition(RunningAddin.Collection)]
    public class RunningAddinCollection : ICollectionFixture<RunningAddin>
    {
    }
}
