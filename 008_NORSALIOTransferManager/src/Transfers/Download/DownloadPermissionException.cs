/*
 * Holds the folder paths and file paths that a download could not reach because of permissions,
 * and exposes the two lists through getter-only properties.
 */
using System.Collections.Generic;

namespace NORSALIO.TransferManager.Transfers.Download
{
    public class DownloadPermissionException : System.Exception
    {
        private List<string> failedFolders;
        private List<string> failedFiles;
        /// <summary>
        /// Paths of files that could not be download due to permissions
        /// </summary>
        public DownloadPermissionException(List<string> failedFolders, List<string> failedFiles)
        {
            // Stores the caller's list references, not copies, so later changes to those lists
            // show through the properties.
            this.failedFolders = failedFolders;
            this.failedFiles = failedFiles;
        }

        public List<string> FailedFolders
        {
            get { return failedFolders; }
        }

        public List<string> FailedFiles
        {
            get { return failedFiles; }
        }
    }
}
