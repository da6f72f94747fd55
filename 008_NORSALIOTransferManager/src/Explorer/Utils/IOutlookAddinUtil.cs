/*
 * Application starter that can start an add-in, report whether it is installed, and decide whether
 * a list of entries can be distributed.
 */
using System.Collections.Generic;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Common;
using NORSALIO.Platform;
using NORSALIO.Common.Remoting;

namespace NORSALIO.TransferManager.Explorer.Utils
{
	public interface IOutlookAddinUtil : IApplicationStarter
	{
		IAddin StartAddin();
		bool IsAddinInstalled();
		bool CanDistribute(IList<IModelEntry> attachments);
	}
}
