/*
 * Keeps a queue of folders to reload, starting with one folder. Each load takes the head of the
 * queue, refreshes it from the server, signals data and calls Model.Clean on it. Newly added
 * subfolders that also appear in the expanded list are queued, so expanded branches are reloaded
 * level by level until the queue is empty.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Common;
using NORSALIO.WS;
using NORSALIO.Browser.Model.Utils;
using NORSALIO.Browser.Model.Updater;

namespace NORSALIO.Browser.Model.THRU
{
	/* loads just this single folder and refreshes its subfolders which were expanded in the navigation pane */
	internal class THRURefresher : BaseTHRUFolderLoader
	{
		private List<THRUFolder> foldersToLoad;
		private IList<THRUFolder> expandedFolders;

		public THRURefresher(THRUFolder folder, IList<THRUFolder> expandedFolders, IModelUpdate model, IFTHWebService service) : base(service, model, folder.Key)
		{
			foldersToLoad = Common.CollectionUtils.New.List<THRUFolder>(folder);
			this.expandedFolders = expandedFolders;
		}

		protected override THRUFolder GetFolderToLoad()
		{
			THRUFolder folder = foldersToLoad[0];
			foldersToLoad.RemoveAt(0);
			folder.UpdateFromServer(WebService);
			NotifyDataLoaded();
			Model.Clean(folder);
			return folder;
		}

		protected override void AfterFoldersAdd(IList<IModelEntry> entries)
		{
			foreach(IModelEntry entry in entries)
			{
				THRUFolder folder = (THRUFolder) entry;
				// Every added entry is cast to THRUFolder, so any other entry type throws
				// InvalidCastException.
				if (this.expandedFolders.Contains(folder))
				{
					foldersToLoad.Add(folder);
				}
			}
		}

		protected override void AfterDataLoaded()
		{
			if (foldersToLoad.Count > 0)
			{
				DoUpdateModel();
			}
		}

	}

}
