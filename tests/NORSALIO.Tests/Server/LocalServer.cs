using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace NORSALIO.Tests.Server
{
    /// <summary>
    /// Runs the file-transfer server's stand-in (stubs/NorsalioServer) under mono on 127.0.0.1, on a
    /// free port, with a temporary data folder and one user; stops it and removes the folder on
    /// Dispose.
    /// </summary>
    public sealed class LocalServer : IDisposable
    {
        public const string User = "alice";
        public const string Password = "secret";

        private readonly Process process;
        private readonly string dataDir;

        public string SiteUrl { get; private set; }

        /// <summary>The http address, also with the site on https.</summary>
        public string HttpUrl { get; private set; }

        public string ServiceUrl
        {
            get { return SiteUrl + "WS3/NORSALIOService.asmx"; }
        }

        /// <param name="https">The site on https, with the certificate the server makes at start.</param>
        public LocalServer(bool https = false)
        {
            int port = FreePort(), httpsPort = https ? FreePort() : 0;
            dataDir = Path.Combine(Path.GetTempPath(), "norsalio-server-" + Guid.NewGuid().ToString("N"));
            HttpUrl = "http://127.0.0.1:" + port + "/";
            SiteUrl = https ? "https://127.0.0.1:" + httpsPort + "/" : HttpUrl;
            ProcessStartInfo info = new ProcessStartInfo("mono",
                string.Format("\"{0}\" --port {1} --data \"{2}\" --user {3}:{4}", ServerExe(), port, dataDir, User, Password)
                + (https ? " --https " + httpsPort : ""));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            process = Process.Start(info);
            string line = process.StandardOutput.ReadLine();
            if (line == null || !line.Contains("listening"))
                throw new InvalidOperationException("The server did not start: " + line);
        }

        private static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>The server built beside the tests: stubs/NorsalioServer/bin/&lt;configuration&gt;/net48.</summary>
        private static string ServerExe()
        {
            return BuiltProgram(Path.Combine("stubs", "NorsalioServer"), "NorsalioServer.exe");
        }

        /// <summary>A program of the solution built as the tests are: &lt;folder&gt;/bin/&lt;configuration&gt;/net48/&lt;exe&gt;.</summary>
        internal static string BuiltProgram(string folder, string exe)
        {
            string configuration = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\')).Parent.Name;
            return Path.Combine(SolutionFolder(folder), "bin", configuration, "net48", exe);
        }

        /// <summary>A folder of the solution the tests are built in.</summary>
        internal static string SolutionFolder(string folder)
        {
            DirectoryInfo root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(root.FullName, "NORSALIO.sln"))) root = root.Parent;
            return Path.Combine(root.FullName, folder);
        }

        public void Dispose()
        {
            if (!process.HasExited) process.Kill();
            process.WaitForExit();
            process.Dispose();
            if (Directory.Exists(dataDir)) Directory.Delete(dataDir, true);
        }
    }
}
