/*
 * Navigation for the browser: open a folder, a path or a search-result folder, refresh, go up,
 * back or forward, and load subfolders. Most calls take optional NavigateArgs callbacks. GoUp,
 * GoForward and GoBack take none.
 */
using System;
using NORSALIO.Browser.ErrorHandler;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.Search;

namespace NORSALIO.Browser
{
    public interface IBrowser {
        void Navigate(IFolder folder, params Action<NavigateArgs>[] operationCompleted);
        void NavigateToPath(string path, params Action<NavigateArgs>[] operationCompleted);
        void NavigateToSearchResult(Model.THRU.THRUFolderKey folderKey, params Action<NavigateArgs>[] operationCompleted);
        void Refresh(IFolder folder, params Action<NavigateArgs>[] operationCompleted);
        void SilentRefresh(IFolder folder, params Action<NavigateArgs>[] operationCompleted);
        void GoUp();
        void GoForward();
        void GoBack();
        void LoadSubfolders(IFolder folder, params Action<NavigateArgs>[] operationCompleted);
    }
}
