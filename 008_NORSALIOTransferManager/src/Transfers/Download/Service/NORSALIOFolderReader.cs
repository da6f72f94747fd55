/*
 * Builds the download tree under a remote folder by asking the web service for its files and
 * subfolders in pages of 10. Each folder item is created, attached to its parent, filled with its
 * own files, and then recursed into before the next sibling is read, so the walk is depth-first.
 * Run stores the folder and creates the service before WalkDirectories is handed to Start, because
 * the walk reads both fields. StopRequested is checked before each remote call and after each
 * added folder, so a stop request is acted on between steps. Progress is reported once for each
 * subfolder.
 */
using System.ComponentModel;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.TransferManager.Transfers.Common;
using NORSALIO.TransferManager.Transfers.Common.DirectoryServices;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Items;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Transfers.Download.Service
{
    /// <summary>Folders reader for NORSALIO Webservice.</summary>
    /// <remarks>
    /// Folder reader walks the given folders tree and query all the file there.
    /// It also builds a map between folder and it's parent.
    /// </remarks>
    public class NORSALIOFolderReader : AsyncDirectoryOperation, IDirectoryReader
    {
        private IFolderTransferItem folder;

		private ITransferItemFactory itemFactory;
        private IFTHWebService service;
    	private IFTHWebServiceFactory serviceFactory;

		/// <summary>
		/// The page size for every GetFolders and GetFiles call. A page shorter than this ends the
		/// loop.
		/// </summary>
		private int CHUNK_SIZE = 10;
        
		private ITransferUtils transferUtils;

        public NORSALIOFolderReader(ITransferItemFactory itemFactory, IFTHWebServiceFactory serviceFactory, ITransferUtils transferUtils, 
            ISynchronizeInvoke invoker, IUserMessage userMessage) : base(invoker, userMessage)
        {
            this.itemFactory = itemFactory;
            this.serviceFactory = serviceFactory;
            this.transferUtils = transferUtils;
        }

        // interface method
		public void Run(IFolderTransferItem folder) 
		{
            this.folder = folder;
			service = serviceFactory.CreateSilentWebService(folder.Server);
			Start(WalkDirectories);
		}

		/// <summary>
		/// The root's files are loaded before its subfolders.
		/// </summary>
		private void WalkDirectories() 
		{
			LoadFiles(folder);
            LoadFolders(folder);
		}

		private void LoadFolders(IFolderTransferItem parentFolder) 
		{
			NORSALIOFolderData[] folders;
			// A running count of the items already received, passed to GetFolders as the second
			// argument. For 23 subfolders the calls use 0, 10 and 20, returning 10, 10 and 3
			// items. For exactly 20, a third call returns 0 items and ends the loop.
			int chunk = 0;

			do
            {
                if (StopRequested) StopJob();
	            folders = service.GetFolders(parentFolder.Id, chunk, CHUNK_SIZE);

                foreach (NORSALIOFolderData remoteFolder in folders)
                {
                    if (StopRequested) StopJob();
                    // A single non-downloadable subfolder throws DownloadForbiddenException, which
                    // ends the whole walk.
                    if (!TransferUtils.IsDownloadable(THRUFolder.FromData(remoteFolder)))
                        throw new DownloadForbiddenException();
                    
                    // Each subfolder's size is fetched from the server with a separate call before
                    // its item is created.
                    long size = transferUtils.GetFolderSize(parentFolder.Server, remoteFolder.FolderID, true);
                    DownloadTask t = DownloadTask.FolderTask(THRUFolder.FromData(remoteFolder), parentFolder.RemotePath, size);
					IFolderTransferItem cd = (IFolderTransferItem)itemFactory.CreateDownloadItem(parentFolder, t, parentFolder.LocalPath, parentFolder);
				    ((IModifiableTransferItem)cd).Parent = parentFolder;
					
					parentFolder.Add(cd);
                    
                    if (StopRequested) StopJob();
                    LoadFiles(cd);

                    if (StopRequested) StopJob();
                    LoadFolders(cd);

					if (StopRequested) StopJob();
                    FireProgress();
				}

                chunk += folders.Length;
            } 
            while (folders.Length == CHUNK_SIZE);
		}


        /// <summary>
        /// Uses the same paging rule as LoadFolders. Files are only added to the folder and are not
        /// recursed into.
        /// </summary>
        private void LoadFiles(IFolderTransferItem parentFolder) 
		{
			NORSALIOFileData[] files;

			int chunk = 0;
			do 
			{   
				if (StopRequested) StopJob();
                files = service.GetFiles(parentFolder.Id, chunk, CHUNK_SIZE);
			
				foreach (NORSALIOFileData remoteFile in files) 
				{
					if (StopRequested) StopJob();
                    THRUFile file = THRUFile.FromData(remoteFile);
					ITransferItem ctl = itemFactory.CreateDownloadItem(parentFolder, DownloadTask.FileTask(file, parentFolder.RemotePath), parentFolder.LocalPath, parentFolder);
					parentFolder.Add(ctl);
			    }

				chunk += files.Length;
			}
            while (files.Length == CHUNK_SIZE);
		}
    }
}
