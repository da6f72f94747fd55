/*
 * Updater that changes to a folder, then re-adds the children the model already holds for it in
 * chunks, sleeping half a second after each chunk.
 */
using System.Collections.Generic;
using System.Threading;
using NORSALIO.Common;

namespace NORSALIO.Browser.Model.Updater
{
	/* navigates into this single folder */
	internal class SimpleNavigator : BaseModelUpdater
	{
		private IFolder folder;

		public SimpleNavigator(IModelUpdate model, IFolder folder) : base(model, folder.Key)
		{
			this.folder = folder;
		}

		protected override void DoUpdateModel()
		{
			FireFirstDataLoaded();
			ChangeFolder(folder);
			IList<IModelEntry> children = Model.GetChildren(folder);
			if (Common.CollectionUtils.Is.NullOrEmptyList(children))
			{
				children = Common.CollectionUtils.New.List<IModelEntry>();
			}
            int chunkSize = BrowsingConsts.REFRESH_CHUNK_SIZE;
            // If the chunk size were 100 and there were 250 children, nChunks is 2 and the loop
            // asks for ranges 0-100, 100-200 and 200-300. With no children it makes a single call
            // for range 0-100.
            int nChunks = children.Count / chunkSize;
            Common.CollectionUtils.Slice.Slicer<IModelEntry> slicer = Common.CollectionUtils.Slice.From(children);
            for (int i = 0; i <= nChunks; i++)
            {
                Model.Add(folder.Key, slicer.Array(i * chunkSize, (i + 1)*chunkSize));
                // artificial delay to slow the refresh down a bit, arbitrary values
                Thread.Sleep(500);
            }
		}
	}
}
