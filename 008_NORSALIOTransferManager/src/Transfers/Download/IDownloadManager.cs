/*
 * Starts downloading a list of browser model entries chosen by the caller.
 */
using System.Collections.Generic;
using NORSALIO.Browser.Model;

namespace NORSALIO.TransferManager.Transfers.Download {
	public interface IDownloadManager {
		void Download(IList<IModelEntry> selection);
	}
}
