/*
 * Specialises the add-in starter for Outlook. It names the file to check and the registry name,
 * and starts the add-in by launching a file and waiting until that process is idle. Outlook counts
 * as running only when a process with the expected name exists and a window with one of two titles
 * and the expected class is also found.
 */
using System;
using System.Diagnostics;
using NORSALIO.Common;
using NORSALIO.Common.Remoting;
using NORSALIO.Config;

namespace NORSALIO.TransferManager.Explorer.Utils
{
    public class OutlookAddinStarter : AddinStarter
    {
        public OutlookAddinStarter(IRemoteObjectLocator locator, string remoteName, IConfigurationModel config)
            : base(locator, remoteName, config)
        { }

        #region IAddinStarter implementation
        /// <summary>
        /// Passed to GetProcessesByName, which matches the process name without its .exe extension.
        /// </summary>
        private const string PROCESS_NAME = "OUTLOOK";

        /// <summary>
        /// Tries two window titles in turn with the same window class and returns true on the first
        /// match; it returns false only when neither window is found.
        /// </summary>
        protected static bool IsAddinProcessRunAdditionalCheck()
        {
            WindowFinder finder1 = new WindowFinder("Microsoft Outlook", "rctrl_renwnd32");
            if (finder1.FindWindow() != IntPtr.Zero) return true;

            WindowFinder finder2 = new WindowFinder("Microsoft Office Outlook", "rctrl_renwnd32");
            return finder2.FindWindow() != IntPtr.Zero;
        }

        protected override string GetCheckedFileName()
        {
            return "THRUForm.oft";
        }

        protected override bool StartAddinProcess(int timeout, string addinFileName)
        {
            Process addinProcess = Process.Start(addinFileName);
            // The timeout is multiplied by second before it reaches WaitForInputIdle, which takes
            // milliseconds and returns false if the process does not become idle in time.
            return addinProcess.WaitForInputIdle(timeout * second);
        }

        protected override bool IsAddinProcessRun()
        {
            // A process with the expected name is not enough on its own; the window check must
            // also succeed.
            Process[] outlooks = Process.GetProcessesByName(PROCESS_NAME);
            if (outlooks.Length == 0) return false;
            return IsAddinProcessRunAdditionalCheck();
        }

        protected override string GetAddinRegistryName()
        {
            return "Outlook.Application";
        }
        #endregion
    }
}
