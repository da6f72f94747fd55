/*
 * Launches the transfer manager executable from the installation folder with different
 * command-line switches. ShowExplorer and ShowTransfers fire and forget, turning any failure into
 * an error dialog. Start launches with the tray switches and blocks until the remote state monitor
 * reports ready; it throws on failure so that callers such as the distribution manager proxy can
 * react.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.Remoting;
using NORSALIO.Config;
using NORSALIO.Platform;

namespace NORSALIO.TM
{
    public class TMStarter : ITMStarter
    {
        private const string TM_EXECUTABLE = "TransferManager.exe";
        
        private IConfigurationModel      config;
        private IRemoteObjectLocator locator;
        private string               remoteName;

        public TMStarter(IConfigurationModel config, IRemoteObjectLocator locator, string remoteName)
        {
            this.config = config;
            this.locator = locator;
            this.remoteName = remoteName;
        }
            
        public void ShowExplorer()
        {
            try
            {
                RunTM("", false);
            }
            catch (Exception)
            {
                InstallationCorrupted("Cannot run Garnoza Explorer because it is not found.");
            }
        }

        public void ShowTransfers()
        {
            try
            {
                RunTM("/TM /FORCE", false);
            }
            catch (Exception)
            {
                InstallationCorrupted("Information about active uploads and downloads is not available.");
            }
        }

        private static void InstallationCorrupted(string message)
        {
            Show.Error(Product.InstallationCorrupted(message));
        }

        public void Start()
        {
            RunTM("/TM /TRAY", true);
        }

        private void RunTM(string args, bool wait)
        {
            // An empty installation path becomes FileNotFoundException, which callers catching
            // IOException also handle.
            if (PathUtil.InstallationPath() == "") throw new FileNotFoundException("Installation path not found");

            string executable = Path.Combine(PathUtil.InstallationPath(), TM_EXECUTABLE);
            try
            {
                Process p = Process.Start(executable, args);
                if (wait)
                {
                    using (WaitCursor.ForOL())
                    {
                        // Waits for the new process's message loop before polling the remote
                        // monitor.
                        p.WaitForInputIdle();
                        IRemoteStateMonitor monitor = locator.GetObject<IRemoteStateMonitor>(remoteName);
                        // Polls at most 60 times with a 500 ms sleep after each miss, so about 30
                        // seconds pass before the timeout exception.
                        for (int attempts = 0; attempts < 60; attempts++)
                        {
                            try
                            {
                                // A RemotingException from Ready is swallowed below and treated
                                // like a not-ready answer.
                                if (monitor.Ready())
                                    return;
                            }
                            catch (System.Runtime.Remoting.RemotingException)
                            {
                            }

                            Thread.Sleep(500);
                        }

                        throw new System.Runtime.Remoting.RemotingException("Timeout exceeded");
                    }
                }
            }
            catch (Win32Exception e)
            {
                // Start failures such as a missing executable become IOException, keeping the
                // original message.
                throw new IOException(e.Message);
            }
        }
    }
}
