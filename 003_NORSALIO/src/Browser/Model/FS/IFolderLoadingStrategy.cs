/*
 * Supplies the root and refreshes folders. It loads a folder into an IModelUpdate and reports
 * through dataLoaded.
 */
using System;
using NORSALIO.Common;

namespace NORSALIO.Browser.Model.FS
{
    public interface IFolderLoadingStrategy
    {
        IFolder GetRoot ();
        IFolder Refresh (IFolder folder);
        void LoadFolder (IModelUpdate model, IFolder folder, Action<LoadFolderEventArgs> dataLoaded);
    }
}
