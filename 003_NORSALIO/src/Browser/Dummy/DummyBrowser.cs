/*
 * Implements IBrowser without doing any browsing. Each operation that takes callbacks invokes all
 * of them at once, on the calling thread, with a result that reports no errors. The navigation
 * commands that take no callbacks do nothing.
 */
using System;
using NORSALIO.Browser.Model;
using NORSALIO.Browser.Model.THRU;

namespace NORSALIO.Browser.Dummy
{
    class DummyBrowser : IBrowser
    {
        public void Navigate(IFolder folder, params Action<NavigateArgs>[] operationCompleted)
        {
            this.FireOperationCompleted(operationCompleted, false);
        }

        public void Refresh(IFolder folder, params Action<NavigateArgs>[] operationCompleted)
        {
            this.FireOperationCompleted(operationCompleted, false);
        }

        public void SilentRefresh(IFolder folder, params Action<NavigateArgs>[] operationCompleted)
        {
            this.FireOperationCompleted(operationCompleted, false);
        }

        #region go back, forward, up ====================

        /// <summary>
        /// Back, forward and up change nothing here and notify no one.
        /// </summary>
        public void GoUp()
        {
        }

        public void GoForward()
        {            
        }

        public void GoBack()
        {            
        }

        #endregion

        public void LoadSubfolders(IFolder folder, params Action<NavigateArgs>[] operationCompleted)
        {
            this.FireOperationCompleted(operationCompleted, false);
        }

        public void NavigateToPath(string path, params Action<NavigateArgs>[] operationCompleted)
        {
            this.FireOperationCompleted(operationCompleted, false);
        }

        public void NavigateToSearchResult(THRUFolderKey folderKey, params Action<NavigateArgs>[] operationCompleted)
        {
            this.FireOperationCompleted(operationCompleted, false);
        }

        /// <summary>
        /// Each callback gets its own NavigateArgs, built with errors false and a null second
        /// argument. Zero callbacks means nothing happens, and the callbacks run in the order they
        /// were passed.
        /// </summary>
        private void FireOperationCompleted(Action<NavigateArgs>[] operationCompleted, bool errors)
        {
            foreach (Action<NavigateArgs> action in operationCompleted)
            {
                action(new NavigateArgs(errors, null));
            }
        }
    }
}
