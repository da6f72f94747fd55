/*
 * Starts Outlook when needed and obtains the add-in through a remote object locator, polling in
 * one-second steps. When the add-in cannot be reached in time it falls back to a DummyAddin, which
 * reports NOT_LOADED. Start builds on StartAddin: on NOT_LOADED it waits on the Outlook process
 * and may call StartAddin once more. It throws AddinNotLoadedException unless the final state is
 * STARTED. The installed check needs Outlook's COM registration and one THRUForm.oft in the client
 * install folder; once it gets that far, its result is cached per instance.
 */
namespace NORSALIO.TransferManager.Explorer.Utils
{
	using System;
	using System.Diagnostics;
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Runtime.Remoting;
	using System.Threading;

	using NORSALIO.Browser.Model;
	using NORSALIO.Common;
	using NORSALIO.Common.Distribution;
	using NORSALIO.Common.CollectionUtils;
	using NORSALIO.Common.Exceptions;
	using NORSALIO.Common.Remoting;
	using NORSALIO.WS;
	using NORSALIO.Browser.Utils;

	using log4net;

	using Microsoft.Office.Interop.Outlook;

	using Microsoft.Win32;

	public class OutlookAddinUtil : IOutlookAddinUtil, NORSALIO.Platform.IApplicationStarter
	{
		private static readonly ILog log = LogManager.GetLogger(typeof(OutlookAddinUtil));

		/// <summary>
		/// Milliseconds per second; timeouts are passed in seconds and multiplied by this.
		/// </summary>
		private const int second = 1000;

		/// <summary>
		/// COM error codes compared with COMException.ErrorCode; either one makes StartAddin return
		/// a DummyAddin instead of rethrowing.
		/// </summary>
		private const int CLASS_NOT_REGISTERED = -2147221164;
		private const int CALL_REJECTED = -2147418111;

		private IRemoteObjectLocator locator;
		private string remoteName;
		private bool isAddinInstalledCheckPerformed = false;
		private bool isAddinInstalled = false;

		public OutlookAddinUtil(IRemoteObjectLocator locator, string remoteName)
		{
			this.locator = locator;
			this.remoteName = remoteName;
		}

		public bool StartOutlookProcessIfNeeded(int timeout)
		{
			log.Debug("Check for Outlook process");
			if (IsOutlookProcessRun())
			{
				log.Debug("Outlook process is running");
				return true;
			}
            log.Debug("Outlook is not running");
			try
			{
				string exeName = GetOutlookExeName();
				if (!Is.NullOrEmpty(exeName))
				{
					log.DebugFormat("Starting OL process with timeout: {0}", timeout * second);
					// Example: a timeout of 15 waits up to 15000 ms; false means the process did
					// not go idle in that time.
					Process process = Process.Start(exeName);
					return process.WaitForInputIdle(timeout * second);
				}
			}
			catch (System.Exception ex)
			{
				log.Error("Exception in StartOutlookProcessIfNeeded", ex);
			}
			// Also reached when no executable is registered or starting the process threw.
			return false;
		}

		private static string GetOutlookExeName()
		{
			using (RegistryKey CLSID_Key = Registry.ClassesRoot.OpenSubKey(@"Outlook.Application\CLSID"))
			{
				if (CLSID_Key == null) return null;
				// The ProgID's default value gives the CLSID, whose LocalServer32 default value is
				// the executable path; a missing key at either step gives null.
				string CLSID = (string)CLSID_Key.GetValue(null);
				using (RegistryKey serverKey = Registry.ClassesRoot.OpenSubKey(@"CLSID\" + CLSID + @"\LocalServer32"))
				{
					if (serverKey == null) return null;
					return (string)serverKey.GetValue(null);
				}
			}
		}

		private static bool IsOutlookProcessRun()
		{
			Process[] processes = Process.GetProcessesByName(@"OUTLOOK");
			log.DebugFormat("Total processes in system {0}", processes.Length);
			foreach (Process p in processes)
			{
				log.DebugFormat("{0} - {1}", p.ProcessName, Is.NullOrEmpty(p.MainWindowTitle) ? "No title" : p.MainWindowTitle);
			}
			// A process named OUTLOOK alone is not enough: WindowFinder must also return a
			// non-zero handle for class rctrl_renwnd32 with either caption.
			if (processes.Length == 0) return false;
			WindowFinder wf1 = new WindowFinder("Microsoft Outlook", "rctrl_renwnd32");
			WindowFinder wf2 = new WindowFinder("Microsoft Office Outlook", "rctrl_renwnd32");
			return wf1.FindWindow() != IntPtr.Zero || wf2.FindWindow() != IntPtr.Zero;
		}

		public IAddin StartAddin()
		{
			log.Debug("Starting outlook if needed");
			// A failed start is only logged; fetching the add-in is still attempted.
			if (!StartOutlookProcessIfNeeded(15))
			{
				log.Error("Outlook still don't start, after " + 15 + " seconds.");
			}
			else
			{
				log.Debug("OL Started");
			}
			try
			{
				Application app = new ApplicationClass();
				// The Application object is kept inside the using block only while GetAddin(15)
				// runs.
				using (NORSALIO.Platform.Com.Object<Application>(app))
				{
					return GetAddin(15);
				}
			}
			catch (COMException ex)
			{
				if (ex.ErrorCode == CLASS_NOT_REGISTERED ||
					ex.ErrorCode == CALL_REJECTED)
				{
					log.Debug("Returning DymmuAddin");
					return new DummyAddin();
				}
				throw;
			}
		}

		/// <summary>
		/// Returns Outlook Addin
		/// </summary>
		/// <param name="timeout">TimeOut in seconds</param>
		/// <returns></returns>
		private IAddin GetAddin(int timeout)
		{
			// One budget in seconds covers both waiting for the add-in to appear and waiting out
			// STARTING. Example: it appears after 3 s, leaving 12 s for startup. If the budget is
			// used up, a DummyAddin is returned instead.
			int currentDelay = timeout;

			IAddin addin = GetAddin();
			while (addin == null && currentDelay > 0)
			{
				Thread.Sleep(second);
				currentDelay--;
				addin = GetAddin();
			}
			if (addin != null)
			{
				while (addin.State == AddinState.STARTING && currentDelay > 0)
				{
					Thread.Sleep(second);
					currentDelay--;
				}
				if (currentDelay > 0)
				{
					return addin;
				}
			}
			return new DummyAddin();
		}

		private IAddin GetAddin()
		{
			try
			{
				// A RemotingException, whether from the lookup or from reading State, gives null
				// so the caller polls again; other exceptions propagate.
				IAddin addin = locator.GetObject<IAddin>(remoteName);
				log.Debug("Addin state is " + addin.State);
				return addin;
			}
			catch (RemotingException ex)
			{
				log.Error("Can't get Addin", ex);
				return null;
			}
		}

		public bool CanDistribute(System.Collections.Generic.IList<IModelEntry> attachments)
		{
			bool ret = false;

			// An empty list gives false. The same permission visitor is applied to each entry, and
			// any entry without DISTRIBUTE makes the result false.
			if (IsAddinInstalled() && attachments.Count > 0)
			{
				ret = true;
				NORSALIO.Browser.Utils.Has perm = NORSALIO.Browser.Utils.Has.Permission(NORSALIOPermissions.DISTRIBUTE);
				foreach (IModelEntry entry in attachments)
				{
					entry.Accept(perm);
					if (!perm.Yes)
					{
						ret = false;
					}
				}
			}

			return ret;
		}

		public bool IsAddinInstalled()
		{
			if (!isAddinInstalledCheckPerformed)
			{
				// This early return does not set the performed flag, so a missing Outlook
				// registration is checked again on every call.
				if (GetOutlookExeName() == null)
				{
					this.isAddinInstalled = false;
					return this.isAddinInstalled;
				}

				IAppConfigStorage storage = new RegistryAppConfigStorage();
				// A missing setting yields an empty path, which DirectoryInfo rejects with
				// ArgumentException, caught below as not installed.
				string installationPath = storage.GetGlobalParam(new AppParam(@"Software\THRU\Client", "InstallationPath"), "");
				try
				{
					DirectoryInfo dirInfo = new DirectoryInfo(installationPath);
					if (dirInfo.Exists)
					{
						FileInfo[] info = dirInfo.GetFiles("THRUForm.oft");
						// Exactly one matching template file counts as installed.
						this.isAddinInstalled = info.Length == 1;
					}
					else
					{
						this.isAddinInstalled = false;
					}
				}
				catch (ArgumentException)
				{
					this.isAddinInstalled = false;
				}
				finally
				{
					isAddinInstalledCheckPerformed = true;
				}
			}
			return this.isAddinInstalled;
		}

		public void Start()
		{
			log.Debug("Starting Outlook");
			IAddin addin = StartAddin();
			// DummyAddin also reports NOT_LOADED, so every fallback path in StartAddin ends up
			// here.
			if (addin.State == AddinState.NOT_LOADED)
			{
				log.Debug("Waiting for outlook");
				// A true result, meaning Outlook was still running at the last check, leads to one
				// more StartAddin; false throws.
				if (WaitForOutlookToEnd(10, second))
				{
					log.Debug("Restarting outlook");
					addin = StartAddin();
				}
				else
				{
					log.Debug("Addin not found in Outlook");
					throw new AddinNotLoadedException();
				}
			}
			if (addin.State != AddinState.STARTED)
			{
				throw new AddinNotLoadedException();
			}
		}

		private class DummyAddin : IAddin
		{
			#region IAddin Members

			public AddinState State
			{
				get { return AddinState.NOT_LOADED; }
			}

			public void CreateNewDistribution(System.Collections.Generic.IList<IAttachment> attachments, IServerKey server)
			{
			}

			#endregion
		}

		/// <summary>
		/// Polls up to tries times, sleeping timePeriod ms after each check that finds Outlook, and
		/// returns the result of the last check.
		/// </summary>
		private static bool WaitForOutlookToEnd(int tries, int timePeriod)
		{
			bool processStillActive = false;
			for (int i = 0; i < tries; i++)
			{
				if (processStillActive = IsOutlookProcessRun())
				{
					Thread.Sleep(timePeriod);
				}
			}
			return processStillActive;
		}
	}
}
