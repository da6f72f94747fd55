/*
 * Opens a search result in the folder tree by loading each folder in turn, from the nearest
 * ancestor already in the model down to the result. The path is built on the first GetFolderToLoad
 * call. Each run of the base DoUpdateModel loads one folder, and AfterDataLoaded starts the next
 * run until the path is empty. The current folder changes only when the last folder in the path
 * gets its first children.
 */
using System.Collections.Generic;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.WS;

namespace NORSALIO.Browser.Model.Search
{
	internal class SearchResultNavigator : BaseTHRUFolderLoader
	{
		private List<THRUFolder> foldersToLoad;
		private THRUFolderKey searchResult;
		private THRUFolder currentFolder;

		public SearchResultNavigator(IFTHWebService service, IModelUpdate model, THRUFolderKey folderKey)
			: base(service, model, folderKey)
		{
			searchResult = folderKey;
		}

        protected override THRUFolder GetFolderToLoad()
        {
            // Each call takes the next folder on the path and refreshes its data from the server
            // before the base class loads its children.
            if (foldersToLoad == null) foldersToLoad = ConstructLoadPath(searchResult);
            currentFolder = GetCurrentFolder();
            NotifyDataLoaded();
			return currentFolder;
        }

        private List<THRUFolder> ConstructLoadPath(THRUFolderKey folderKey)
        {
            // Walks up the parents until it reaches a key already in the model, inserting at the
            // front so the list runs top down: for A/B/C/D with only A in the model, it gives [A,
            // B, C, D]. If no ancestor is in the model, reaching a folder with no parent makes
            // ParentFolderID.Value throw.
            THRUFolder current = THRUFolder.FromData(WebService.GetFolder(folderKey.Id));
            List<THRUFolder> result = NORSALIO.Common.CollectionUtils.New.List<THRUFolder>(current);
            while (Model.GetEntry(current.Key) == null)
            {
                current = THRUFolder.FromData(WebService.GetFolder(current.Data.ParentFolderID.Value));
                result.Insert(0, current);
            }
            return result;
        }

        private THRUFolder GetCurrentFolder()
        {
            THRUFolder result = foldersToLoad[0];
            foldersToLoad.RemoveAt(0);
            result.UpdateFromServer(WebService);
            return result;
        }

        protected override void CanChangeFolder()
        {
            // The base calls this when the first children arrive; only the last folder in the path
            // becomes the current folder.
            if (foldersToLoad.Count == 0)
            {
                ChangeFolder(currentFolder);
            }
        }

        protected override void AfterDataLoaded()
        {
            if (foldersToLoad.Count > 0)
            {   DoUpdateModel();
            }
        }
	}
}
