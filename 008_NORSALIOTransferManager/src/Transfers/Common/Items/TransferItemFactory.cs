/*
 * Creates file and folder transfer items for uploads and downloads, each with a strategy from the
 * strategy factory, then fills in names, paths, ids and sizes. Upload items start from a local
 * path and get a remote path under the destination folder. Download items start from a remote
 * source path and get a local path under the destination folder. The strategy factory arrives
 * through a setter and must be set before any Create call. MakeFolderInstance and MakeFileInstance
 * are virtual, so a subclass can supply other item instances.
 */
using System;
using System.IO;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Items;
using NORSALIO.TransferManager.Transfers.Common.Queue;
using NORSALIO.TransferManager.Transfers.Download;
using NORSALIO.TransferManager.Transfers.Download.Service;
using NORSALIO.WS;
using NORSALIO.TransferManager.Transfers.Upload.Service;

namespace NORSALIO.TransferManager.Transfers.Common.Items
{
    public class TransferItemFactory : ITransferItemFactory
    {
        private ICPRegistry cpRegistry;
        private IItemTransferStrategyFactory transferStrategyFactory;
        private ITransferUtils transferUtils;

        public TransferItemFactory(ICPRegistry cpRegistry, ITransferUtils transferUtils)
        {
            this.cpRegistry = cpRegistry;
            this.transferUtils = transferUtils;
        }

        public IItemTransferStrategyFactory TransferStrategyFactory
        {
            set
            {
                transferStrategyFactory = value;
            }
        }

        public ITransferItem CreateUploadItem(IServerKey server, ITransferQueue queue, string localPath, int destinationFolderId, string pathToDestinationFolder)
        {
            // A path that exists as neither a file nor a directory throws FileNotFoundException;
            // an existing file takes the file branch.
            bool isFile = File.Exists(localPath);
            bool isFolder = Directory.Exists(localPath);

            if (!isFile && !isFolder) throw new FileNotFoundException();

            ITransferItem item;

            // This entry point resolves the server through the registry, while the public
            // CreateFileUploadItem and CreateFolderUploadItem use the server exactly as passed.
            IServerKey actualServer = cpRegistry.GetActualServer(server);
            if (isFile)
            {
                item = CreateFileUploadItem(actualServer, queue, destinationFolderId, localPath, pathToDestinationFolder);
            }
            else
            {
                item = CreateFolderUploadItem(actualServer, queue, destinationFolderId, localPath, pathToDestinationFolder);
            }

            // Checked only in debug builds: the remote path must begin with the destination folder
            // path.
            System.Diagnostics.Debug.Assert(item.RemotePath.IndexOf(pathToDestinationFolder) == 0);
            
            return item;
        }

        public IFolderTransferItem CreateFolderUploadItem(IServerKey server, ITransferQueue queue,
            int destinationFolderId, string localPath, string destinationPath)
        {
            FolderTransferItem item = MakeFolderInstance(queue, server, transferStrategyFactory.GetFolderUploadStrategy());

            SetupUploadItem(item, destinationPath, localPath, destinationFolderId);
            
            return item;
        }

        public IFileTransferItem CreateFileUploadItem(IServerKey server, ITransferQueue queue, int destinationFolderId,
            string localPath, string destinationPath)
        {
            FileTransferItem item = MakeFileInstance(queue, server, transferStrategyFactory.GetFileUploadStrategy());

            SetupUploadItem(item, destinationPath, localPath, destinationFolderId);
           
            return item;
        }

        private static void SetupUploadItem(IModifiableTransferItem item, string destinationPath, string localPath, int destinationFolderId)
        {
            item.LocalPath = localPath;
            item.Name = TransferUtils.ExtractShortName(localPath);
            item.DestinationFolderId = destinationFolderId;
            item.DestinationPath = destinationPath;
            // The remote path joins the destination with the corrected short name using the
            // platform separator, so destination "Docs" and name "a.txt" give "Docs\a.txt" on
            // Windows if the name needs no correction.
            item.RemotePath = Path.Combine(destinationPath, TransferUtils.GetCorrectedFileName(item.Name));
            // Upload items start with size 0 and are set to their real size later.
            item.Size = 0;
        }

        public IFolderTransferItem CreateFolderDownloadItem(IServerKey server, ITransferQueue queue, int folderId, string sourcePath, string destinationPath, long size, int folderType)
        {
            FolderTransferItem item = MakeFolderInstance(queue, server, 
                transferStrategyFactory.GetFolderDownloadStrategy());

            SetupDownloadItem(item, destinationPath, folderId, sourcePath);

            item.Size = size;
            item.FolderType = folderType;
            return item;
        }

        private static void SetupDownloadItem(IModifiableTransferItem item, string destinationPath, int id, string sourcePath)
        {
            item.Name = TransferUtils.ExtractShortName(sourcePath);
            // The local path is the destination joined with the last part of the source path,
            // while RemotePath keeps the full source path.
            item.LocalPath = Path.Combine(destinationPath, item.Name);
            item.DestinationPath = destinationPath;
            item.RemotePath = sourcePath;
            // Id holds the remote file or folder id, which TransferServiceFactory later uses to
            // build download services.
            item.Id = id;
        }

        public IFileTransferItem CreateFileDownloadItem(IServerKey server, ITransferQueue queue, int parentFolderId, int fileId, string sourcePath, long size, string destinationPath, FileVersionInfo versionInfo, WS.NORSALIOFileData fileData)
        {

            FileTransferItem item = MakeFileInstance(queue, server,  
                transferStrategyFactory.GetFileDownloadStrategy());

            SetupDownloadItem(item, destinationPath, fileId, sourcePath);

            item.ParentFolderId = parentFolderId;
            item.Size = size;
            item.VersionInfo = versionInfo;
            item.FileData = fileData;
            return item;
        }
        
        public ITransferItem CreateDownloadItem(ITransferQueue queue, Download.DownloadTask task, string destinationPath, IFolderTransferItem parent)
        {
            IModifiableTransferItem item;
            // Every download item is bound to the default server key, resolved through the
            // registry, whatever the task holds.
            IServerKey server = cpRegistry.GetActualServer(ServerKeys.Default);

            if(task.IsFolder){
                // Folder size comes from the task, and the folder type comes from the task's
                // folder data.
                item = CreateFolderDownloadItem(server, queue, task.Id, task.SourcePath, destinationPath, task.Size,task.Folder.Data.FolderType) as IModifiableTransferItem;
            }else{
                // For files, size and version data are fetched from the server by id rather than
                // taken from the task, which costs one remote call per file.
                WS.NORSALIOFileData fileData = transferUtils.GetNorsalioFileById(server, task.Id);                
                item = CreateFileDownloadItem(server, queue, task.SourceFolderId, task.Id, task.SourcePath, fileData.Size, destinationPath, new FileVersionInfo(fileData), fileData) as IModifiableTransferItem;
            }
            // Parent is set for both kinds so the new item knows its enclosing folder item; it may
            // be null.
            item.Parent = parent;
            return item;
        }

        /// <summary>
        /// Virtual hook so a subclass can return another FolderTransferItem instance.
        /// </summary>
        protected virtual FolderTransferItem MakeFolderInstance(
            ITransferQueue queue, 
            WS.IServerKey server,
            IItemTransferStrategy strategy)
        {
            return new FolderTransferItem(queue, server, strategy);
        }

        protected virtual FileTransferItem MakeFileInstance(ITransferQueue queue, WS.IServerKey server, IItemTransferStrategy strategy)
        {
            return new FileTransferItem(queue, server, strategy);
        }
    }
}
