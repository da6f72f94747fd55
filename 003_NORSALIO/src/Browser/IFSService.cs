using System.Collections.Generic;
using NORSALIO.Browser.Model.FS;
using NORSALIO.Browser.Model;


namespace NORSALIO.Browser
{
    public interface IFSService
    {
        FSFolder GetDesktop ();
        /// <summary>
        /// Returns IModelEntry rather than FSFolder, so callers must not assume the refreshed entry
        /// is still an FSFolder.
        /// </summary>
        IModelEntry RefreshFolder (FSFolder folder);
        /// <summary>
        /// Returns files only. Subfolders come from GetFolders.
        /// </summary>
        List<FSFile> GetFiles (FSFolder folder);
        ///<summary>
        /// Returns list of all subfolders of given folder:
        /// - all children folders
        /// - if the folder is FS_SHARED then all shared folders for current user
        /// - if the folder is THRU_RECEIVED then all received inbox distributions
        /// - if the folder is THRU_RECEIVED_ARCHIVE then all received archive distributions
        /// - if the folder is THRU_SENT then all sent inbox distributions
        /// - if the folder is THRU_SENT_ARCHIVE then all sent archive distributions
        /// </summary>
        List<IModelEntry> GetFolders(FSFolder folder);
    }
}
