/*
 * Model updater factory that returns a new DummyModelUpdater from each Get method and ignores
 * every folder, key, path or expanded-folder list it is given. Server always reads as
 * ServerKeys.Default, and assignments to it are dropped, so callers cannot switch servers through
 * this factory.
 */
using System.Collections.Generic;
using NORSALIO.WS;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.Search;
using NORSALIO.Browser.Model.THRU;

namespace NORSALIO.Browser.Dummy
{
	public class DummyUpdaterFactory : IModelUpdaterFactory 
	{		
		public IServerKey Server
		{
			get { return ServerKeys.Default;}
			
			set { }
		}		
		
		public IModelUpdater GetRootNavigator()
		{
			return new DummyModelUpdater();
		}
		
		public IModelUpdater GetNavigator(IFolder folder)
		{
			return new DummyModelUpdater();
		}
		
		public IModelUpdater GetSearchResultNavigator(THRUFolderKey folderKey)
		{
			return new DummyModelUpdater();
		}
		
		public IModelUpdater GetFolderLoader(IFolder folder)
		{
			return new DummyModelUpdater();
		}
		
		public IModelUpdater GetRefresher(IFolder folder, IList<IFolder> expandedFolders)
		{
			return new DummyModelUpdater();
		}
		
		public IModelUpdater GetSearchFolderLoader(SearchFolder folder)
		{
			return new DummyModelUpdater();
		}
		
		public IModelUpdater GetPathNavigator(string path)
		{
			return new DummyModelUpdater();
		}		
	}
}
