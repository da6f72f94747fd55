/*
 * Creates on the server the folder that matches one folder item, then points that item's children
 * at it. When existing items may be overridden, GetOrCreateFolder is used; otherwise CreateFolder
 * always asks for a new folder. The returned folder ID becomes the destination folder ID of every
 * child file and subfolder, and becomes the item's own ID. The server's folder name replaces the
 * item's name. Any failure is wrapped in DirectoryOperationException together with the item, so
 * the caller knows which folder failed.
 */
namespace NORSALIO.TransferManager.Transfers.Upload.Service
{
	using System;
	using System.ComponentModel;
	using System.Collections;

	using NORSALIO.TransferManager.Transfers.Common;
	using NORSALIO.TransferManager.Transfers.Common.DirectoryServices;
	using NORSALIO.TransferManager.Transfers.Common.Items;
    using NORSALIO.WS;

    /// <summary>
	/// Class, used to create a folder structure on the server
	/// </summary>
	public class RemoteDirectoryStructureCreator : BaseDirectoryStructureCreator
	{
		private readonly ITransferUtils utils;
		private readonly ITransferParametersObtainer tpObtainer;

		public RemoteDirectoryStructureCreator(ITransferUtils utils, ISynchronizeInvoke invoker, 
            NORSALIO.Common.IUserMessage userMessage, ITransferParametersObtainer tpObtainer) 
            : base(invoker, userMessage)
		{
			this.utils = utils;
			this.tpObtainer = tpObtainer;
		}

		protected override void CreateDirectory(IFolderTransferItem folderItem, IList subFolders, 
			IList subFiles)
		{
            try
            {
                NORSALIOFolderData remoteFolder;
                if (tpObtainer.OverrideExistingItems)
                {
                    remoteFolder = utils.GetOrCreateFolder(folderItem.Server, folderItem.DestinationFolderId, folderItem.Name);
                } else
                {
                    remoteFolder = utils.CreateFolder(folderItem.Server, folderItem.DestinationFolderId, folderItem.Name);    
                }
                // Children are updated here because the server ID exists only once the folder is
                // created; until then they hold the parent's destination ID.
                SetDestFolderId(subFiles, remoteFolder.FolderID);
                SetDestFolderId(subFolders, remoteFolder.FolderID);
                IModifiableTransferItem item = folderItem as IModifiableTransferItem;
                if (item != null)
                {
                    item.Id = remoteFolder.FolderID;
                    item.Name = remoteFolder.Name;
                }
            } catch (Exception e)
            {
                throw new DirectoryOperationException(e, (IModifiableTransferItem) folderItem);
            }
		}

		private static void SetDestFolderId(IList items, int id)
		{
			// Elements are cast to IModifiableTransferItem, so both lists must hold only such
			// items.
			foreach(IModifiableTransferItem item in items)
				item.DestinationFolderId = id;	
		}
	}
}
