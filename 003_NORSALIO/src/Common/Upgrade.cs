/*
 * Ends other TransferManager processes that run either a deleted executable or the same file as
 * this process, waiting up to two seconds for each. Each process is handled in its own try, so an
 * error on one is logged and the loop goes on.
 */
using System;
using System.Diagnostics;
using System.IO;
using log4net;

namespace NORSALIO.Common
{
	public static class Upgrade
	{
		private const int TWO_SECONDS_IN_MILLIS = 2000;

		public static void KillOldTransferManagers()
		{
			Process[] tmList = Process.GetProcessesByName("TransferManager");
			int selfId = Process.GetCurrentProcess().Id;
			foreach (Process tm in tmList)
			{
				try
				{
					if (tm.Id != selfId && ModuleNoLongerExists(tm))
					{
						tm.Kill();
						tm.WaitForExit(TWO_SECONDS_IN_MILLIS);
					}
				}
				catch (Exception ex)
				{
					log.Error("Error stopping previous versions of TM", ex);
				}
			}
		}
		
		private static bool ModuleNoLongerExists(Process process)
		{
			// Reading MainModule can throw, for example when access is denied; the caller's catch
			// logs it.
			return !File.Exists(process.MainModule.FileName) ||
			       process.MainModule.FileName == Process.GetCurrentProcess().MainModule.FileName;
		}
		
		private static readonly ILog log = LogManager.GetLogger(typeof(Upgrade));
	}
}
