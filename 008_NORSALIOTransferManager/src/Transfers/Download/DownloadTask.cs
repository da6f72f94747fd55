/*
 * Describes one file or folder to download, and is built only through the static factories because
 * both constructors are private. Each task records an id, a folder id, a byte size and a source
 * path made by joining the parent path and the item name.
 */
using NORSALIO.Browser.Model.THRU;

namespace NORSALIO.TransferManager.Transfers.Download
{
    public class DownloadTask
    {
        public bool IsFolder;
        public THRUFile File;
        public THRUFolder Folder;
        public int SourceFolderId;
        public string SourcePath;

        public long Size;

        private DownloadTask(THRUFile file, string parentPath)
        {
            IsFolder = false;
            File = file;
            // For a file, SourceFolderId is its parent folder, but a folder task uses its own
            // FolderID.
            SourceFolderId = file.Data.ParentFolderID;
            Size = file.Data.Size;
            SourcePath = FullPath(parentPath, file.Data.Name);
        }

        private DownloadTask(THRUFolder folder, string parentPath)
        {
            IsFolder = true;
            Folder = folder;
            SourceFolderId = folder.Data.FolderID;
            // A folder's size starts at zero, and only the three-argument FolderTask overload sets
            // a total.
            Size = 0;
            SourcePath = FullPath(parentPath, folder.Data.Name);
        }

        private string FullPath(string path, string name)
        {
            return System.IO.Path.Combine(path, name);
        }

        public int Id
        {
            // Only the field that matches IsFolder is set, so the other field stays null.
            get { return IsFolder ? Folder.Data.FolderID : File.Data.FileID; }
        }

        /// <summary>
        /// For example, FolderTask(folder, "dl", 500) builds the task with Size 0 and then sets
        /// Size to 500.
        /// </summary>
        public static DownloadTask FolderTask(THRUFolder folder, string path, long size)
        {
            var task = FolderTask(folder, path);
            task.Size = size;
            return task;
        }

        public static DownloadTask FileTask(THRUFile file, string path)
        {
            return new DownloadTask(file, path);
        }

        public static DownloadTask FolderTask(THRUFolder folder, string path)
        {
            return new DownloadTask(folder, path);
        }
    }
}
