/*
 * Single operation that sends a list of browser model entries.
 */
using System.Collections.Generic;
using NORSALIO.Browser.Model;
using NORSALIO.Common;
using NORSALIO.Common.Remoting;

namespace NORSALIO.TransferManager.Explorer.Utils
{
	public interface ISendThruUtil
	{
		void SendTHRU(IList<IModelEntry> data);
	}
}
