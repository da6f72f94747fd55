/*
 * Declares a single operation that runs a process from one command string.
 */
using System.Net.Security;
using System.Net.Mail;
using NORSALIO.Common.Utils;
using log4net;


namespace NORSALIO.Common.BugReport
{
	public interface IProcessRunner
	{
		void RunProcess(string command);
	}
}
