using System.Collections.Generic;
using NORSALIO.Browser.Model;

namespace NORSALIO.TransferManager.Transfers.Download {
	public interface IDownloadTasksCreator {
		/// <summary>
		/// Creates a list of tasks.
		/// </summary>
		/// <param name="selection">
		/// List of items, selected for download.
		/// </param>
		/// <returns>
		/// Returns a list of tasks.
		/// </returns>
		List<DownloadTask> CreateTasks(IList<IModelEntry> selection);
	}
}
