/*
 * Supplies the default updaters for a custom folder: a SimpleNavigator, a SimpleLoader, and a
 * refresher that ignores the subfolder list and returns a new SimpleLoader. All three methods take
 * the web service argument and none of them uses it.
 */
using NORSALIO.Browser.Model.Custom;
using NORSALIO.Browser.Model.Updater;
using NORSALIO.Browser.Model.Utils;
using NORSALIO.WS;

namespace NORSALIO.Browser.Model
{
	public class DefaultCustomModelUpdaterFactory : ICustomModelUpdaterFactory
	{
		#region ICustomModelUpdaterFactory Members

		public IModelUpdater GetNavigator(IModelUpdate model, CustomFolder folder, IFTHWebService service)
		{
			return new SimpleNavigator(model, folder);
		}

		public IModelUpdater GetLoader(IModelUpdate model, CustomFolder folder, IFTHWebService service)
		{
			return new SimpleLoader(model, folder);
		}

		public ISubFoldersRefresher<IModelUpdater> GetRefresher(IModelUpdate model, CustomFolder folder, IFTHWebService service)
		{
			return new DontRefreshSubFolders<IModelUpdater>(new SimpleLoader(model, folder));
		}

		#endregion
	}
}
