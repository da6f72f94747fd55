/*
 * Builds an upload item tree from a local directory as a background job started through the base
 * asynchronous operation. Run stores the root folder item and starts ReadDirectories, which resets
 * the root size to zero and walks the tree depth first. Each directory adds its files first and
 * then its subfolders. Each one is created through the item factory, prepared, attached to its
 * parent, and scanned in turn if it is a folder. The root's size grows by each added file's size,
 * so it ends as the total bytes to upload.
 */
namespace NORSALIO.TransferManager.Transfers.Upload.Service
{
	using System.IO;
	using System.ComponentModel;

	using NORSALIO.TransferManager.Transfers.Common;
	using NORSALIO.TransferManager.Transfers.Common.Items;
	using NORSALIO.TransferManager.Transfers.Common.DirectoryServices;
	using NORSALIO.TransferManager.Transfers.Items;
    using NORSALIO.WS;

    /// <summary>
	/// Local file system structure reading service
	/// </summary>
	public class LocalDirectoryReader : AsyncDirectoryOperation, IDirectoryReader
	{
		private ITransferItemFactory transferItemFactory;
		private IFolderTransferItem processedFolder;

        public LocalDirectoryReader(ITransferItemFactory transferItemFactory, ISynchronizeInvoke invoker, NORSALIO.Common.IUserMessage userMessage) : base(invoker, userMessage)
		{
			this.transferItemFactory = transferItemFactory;
		}


		#region IDirectoryReader Members

		public void Run(IFolderTransferItem folder)
		{
			this.processedFolder = folder;
			Start(new NORSALIO.Common.Utils.NoArgsAction(ReadDirectories));
		}

		#endregion

		private void ReadDirectories()
		{
			DirectoryInfo rootDir = new DirectoryInfo(processedFolder.LocalPath);
			((IModifiableTransferItem)processedFolder).Size = 0;
			ScanDirectories(processedFolder.Server, processedFolder, processedFolder.DestinationFolderId, rootDir);
		}

		private void ScanDirectories(IServerKey actualServer, 
            IFolderTransferItem parent,	int remoteId, DirectoryInfo di)
		{
			FireProgress();
			foreach(FileInfo file in di.GetFiles())
			{
				// Stop requests are checked before every file and subfolder, so a long scan can
				// end between entries.
				if (StopRequested) StopJob();
				AddFile(file, actualServer, parent, remoteId);
			}
			
			foreach(DirectoryInfo subDir in di.GetDirectories())
			{
				if (StopRequested) StopJob();
				AddFolder(actualServer, parent, remoteId, subDir);
			}
		}

		private void AddFolder(IServerKey actualServer, IFolderTransferItem parent, 
			int remoteId, DirectoryInfo subDir)
		{
			try
			{
                IFolderTransferItem folder =
					transferItemFactory.CreateFolderUploadItem(actualServer, parent, remoteId, subDir.FullName, parent.RemotePath);
				((IModifiableTransferItem)folder).Parent = parent;
				folder.Prepare();
				parent.Add(folder);
				// Children get the parent's destination ID for now;
				// RemoteDirectoryStructureCreator later replaces it with the created server
				// folder's ID.
				ScanDirectories(actualServer, folder, remoteId, subDir);
			}
			catch(FileNotFoundException){}
		}

		private void AddFile(FileInfo file, IServerKey actualServer, IFolderTransferItem parent, int remoteId)
		{
			try
			{
				IModifiableTransferItem item =
                    (IModifiableTransferItem)transferItemFactory.CreateFileUploadItem(actualServer, parent, 
                    remoteId, file.FullName, parent.RemotePath);
				item.Parent = parent;
				item.Prepare();
				parent.Add(item);
				// The root size is updated under a lock on the root item, so other code locking
				// the same item sees a consistent total.
				lock(processedFolder) 
				{
					((IModifiableTransferItem)processedFolder).Size += item.Size;
				}
			}
			catch(FileNotFoundException){}
		}
	}
}
