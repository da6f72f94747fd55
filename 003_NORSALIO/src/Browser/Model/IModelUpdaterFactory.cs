using NORSALIO.Browser.Model.Search;
using NORSALIO.WS;

namespace NORSALIO.Browser.Model
{
    public interface IModelUpdaterFactory
    {
        IServerKey Server { get; set; }
        IModelUpdater GetRootNavigator ();
        IModelUpdater GetNavigator (IFolder folder);
        /// <summary>
        /// Search results are addressed by THRUFolderKey, not by an IFolder.
        /// </summary>
        IModelUpdater GetSearchResultNavigator (THRU.THRUFolderKey folderKey);
        IModelUpdater GetFolderLoader (IFolder folder);
        /// <summary>
        /// expandedFolders has the same type as IFoldersPaneView.ExpandedFolders.
        /// </summary>
        IModelUpdater GetRefresher (IFolder folder, System.Collections.Generic.IList<IFolder> expandedFolders);
        IModelUpdater GetSearchFolderLoader (SearchFolder folder);

        /// <summary>
        /// Returns model updater that navigate to specified path.
        /// If path doesn't exist then updater navigates to nearest existing parent
        /// and throw appropriate exception.
        /// </summary>
        IModelUpdater GetPathNavigator(string path);
    }
}
