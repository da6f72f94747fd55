/*
 * Launches the transfer manager executable from the configured installation path with different
 * command-line switches. The explorer and transfer views start it and return at once, and any
 * failure becomes an installation-corrupted error message. Start runs it in tray mode and blocks
 * under an Outlook wait cursor, polling a remote state monitor until it reports ready.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.ComponentModel;
using NORSALIO.Common;
using NORSALIO.Common.GUI;
using NORSALIO.Common.Remoting;
using NORSALIO.Outlook.Main.Config;
using NORSALIO.Platform;
using log4net;

namespace NORSALIO.Outlook.Main
{
    public class TMStarter : ITMStarter, IApplicationStarter
    {
        private const string TM_EXECUTABLE = "TransferManager.exe";

        private IConfigurationManager config;
        private IRemoteObjectLocator locator;
        private string remoteName;

        public TMStarter(IConfigurationManager config, IRemoteObjectLocator locator, string remoteName)
        {
            this.config = config;
            this.locator = locator;
            this.remoteName = remoteName;
        }

		#region ITMStarter Members

		/// <summary>
		/// Any exception from RunTM, including a missing installation path, is shown to the user
		/// instead of being thrown.
		/// </summary>
		public void ShowExplorer()
		{
			 try
			 {
				 RunTM("", false);
			 }catch(Exception ex)
			 {
				 InstallationCorrupted("Cannot run THRU Explorer because it is not found.");
			 }
		}

		public void ShowTransfers()
		{
			try
			{
				RunTM("/TM /FORCE", false);
			}catch(Exception ex)
			{
				InstallationCorrupted("Information about active uploads and downloads is not available.");
			}
		}

		#endregion

		static void InstallationCorrupted(string message)
		{
		    Show.Error(Product.InstallationCorrupted(message));
		}
		#region IApplicationStarter Members

		static ILog log = LogManager.GetLogger(typeof(TMStarter));

		public void Start()
		{
			RunTM("/TM /TRAY", true);
		}

		#endregion

		/// <summary>
		/// An empty installation path throws FileNotFoundException before any launch. A
		/// Win32Exception from Process.Start is rethrown as IOException, so callers see one
		/// exception type for launch failures.
		/// </summary>
		private void RunTM(string args, bool wait)
		{
			if (config.InstallationPath == "")
				throw new FileNotFoundException("Installation path not found");
			string tm = Path.Combine(config.InstallationPath, TM_EXECUTABLE);
			try
			{
				Process p = Process.Start(tm, args);
				if (wait)
				{
					using(WaitCursor.ForOL())
					{
					// Waits until the new process can take input before the remote monitor is
					// looked up.
					p.WaitForInputIdle();
				    IRemoteStateMonitor tmState = locator.GetObject<IRemoteStateMonitor>(remoteName);

					// Sixty polls with a 500 ms sleep each give the 30 seconds named in the note.
					int timeoutSec = 60; // do not wait for TM more than 30 sec
					while(timeoutSec-- > 0)
					{
						try
						{
						if (tmState.Ready()) return;
						}catch(RemotingException ex)
						{
							// A RemotingException here means the monitor is not answering yet, so
							// the loop keeps polling.
							log.Debug("Maybe TM is not started", ex);
						}
						int WAIT_TM_QUANTUM = 500;
						Thread.Sleep(WAIT_TM_QUANTUM);
					}
					// Reached only when no poll returned ready.
					throw new RemotingException("Timeout exceeded");
					}
				}
			}
			catch (Win32Exception e)
			{
				throw new IOException(e.Message);
			}
		}// RunTM()
    }
}
