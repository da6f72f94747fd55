/*
 * Implements the subfolder refresher by ignoring the given subfolders and returning the value
 * fixed at construction.
 */
using System.Collections.Generic;

namespace NORSALIO.Browser.Model.Utils
{
	public class DontRefreshSubFolders<ResultType> : ISubFoldersRefresher<ResultType>
	{
		private ResultType result;

		public DontRefreshSubFolders(ResultType result)
		{
			this.result = result;
		}

		public ResultType Process(IList<IFolder> subfolders)
		{
			return result;
		}
	}
}
