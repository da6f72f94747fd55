/*
 * Runs a command by handing it to Process.Start after a not-null assertion; any exception from
 * Process.Start reaches the caller.
 */
using System;
using System.Diagnostics;
using NORSALIO.Common.Utils;
using log4net;

namespace NORSALIO.Common.BugReport
{
	public class ProcessRunner : IProcessRunner
	{
		private static readonly ILog log = LogManager.GetLogger(typeof(ProcessRunner));

		#region IProcessRunner Members

		public void RunProcess(String command)
		{
			NORSALIOAssert.NotNull(command, "mailtoCommand");
			Process.Start(command);
		}

		#endregion
	}
}
