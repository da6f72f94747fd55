/*
 * Walks the model down a server path one folder at a time. On the first request it resolves the
 * path into folder entries, puts a freshly created root entry in place of the first resolved one,
 * and adds that root under the model root. Each load takes the next pending folder, refreshes it
 * from the server and signals that data arrived. AfterDataLoaded asks for another update while
 * folders remain, then changes to the last folder loaded.
 */
using System.Collections.Generic;
using NORSALIO.Browser.ErrorHandler;
using NORSALIO.Common;
using NORSALIO.WS;
using NORSALIO.Browser.Model.Utils;
using NORSALIO.Browser.Model.Updater;

namespace NORSALIO.Browser.Model.THRU
{
	public class THRUPathNavigator : BaseTHRUFolderLoader
	{
		private string path;
		private List<IModelEntry> foldersToLoad;
		private THRUFolder lastFolder;

		public THRUPathNavigator(IFTHWebService service, IModelUpdate model, string path) : base(service, model, model.Root.Key)
		{
			this.path = path;
		}

		protected override THRUFolder GetFolderToLoad()
		{
			lastFolder = GetNextFolder();
			lastFolder.UpdateFromServer(WebService);
			NotifyDataLoaded();
			return lastFolder;
		}

		protected override void AfterDataLoaded()
		{
			if (foldersToLoad.Count > 0)
			{
				DoUpdateModel();
			}
			else
			{
				ChangeFolder(lastFolder);
			}
		}

		private THRUFolder GetNextFolder()
		{
			if (foldersToLoad == null)
			{
				foldersToLoad = GetFoldersToLoad();
				// The list is never empty here, because the root entry was inserted at index 0.
				Model.Add(Model.Root.Key, Common.CollectionUtils.New.List<IModelEntry>(foldersToLoad[0]));
			}
			if (foldersToLoad.Count > 0)
			{
				THRUFolder folder = (THRUFolder) foldersToLoad[0];
				foldersToLoad.RemoveAt(0);
				return folder;
			}
			else
				return THRUFolder.FromData(WebService.GetRootFolder());
		}

		private List<IModelEntry> GetFoldersToLoad()
		{
			List<IModelEntry> list = CreateTHRU.Entries(GetResolvedPath());
			if (list.Count > 0)
			{
				// The first resolved entry is dropped, and the synthetic root inserted below takes
				// its place.
				list.RemoveAt(0);
			}
			list.Insert(0, THRURootFolder.Create(WebService.Server));
			return list;
		}

		private List<NORSALIOFolderData> GetResolvedPath()
		{
			try
			{
				PathResolver resolver = new PathResolver(WebService);
				return resolver.ResolveFolder(path);
			}
			catch (PathResolutionException exception)
			{
				// If resolution fails part way, the part of the path that did resolve is still
				// navigated.
				return exception.ResolvedPath;
			}
		}

	}

}
