/*
 * Updater that raises first-data-loaded, then adds an empty child list under the folder's key
 * without fetching any entries.
 */
using System.Collections.Generic;
using NORSALIO.Common;

namespace NORSALIO.Browser.Model.Updater
{
	/* loads just this single folder */
	internal class SimpleLoader : BaseModelUpdater
	{
		private IFolder folder;

		public SimpleLoader(IModelUpdate model, IFolder folder) : base(model, folder.Key)
		{
			this.folder = folder;
		}

		protected override void DoUpdateModel()
		{
			FireFirstDataLoaded();
			Model.Add(folder.Key, Common.CollectionUtils.New.List<IModelEntry>());
		}

	}

}
