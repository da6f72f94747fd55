/*
 * Creates the local directory for each folder in a download before its files arrive, as the base
 * creator calls CreateDirectory. First it asks a duplicate renamer for the folder's final path. If
 * that path differs, a visitor rewrites the local path and name of the folder and of everything
 * beneath it. Any failure in the check or in directory creation is rethrown as a
 * DirectoryOperationException that carries the folder item.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using log4net;
using NORSALIO.Common;
using NORSALIO.TransferManager.Transfers.Common;
using NORSALIO.TransferManager.Transfers.Common.DirectoryServices;
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Download.Service
{
	/// <summary>
	/// This service creates all folders on local filesystem.
	/// </summary>
	public class LocalDirectoryStructureCreator : BaseDirectoryStructureCreator, IDirectoryStructureCreator
	{
		private IDuplicateFileRenamerFactory renamerFactory;

		public LocalDirectoryStructureCreator(ISynchronizeInvoke invoker,
			IDuplicateFileRenamerFactory renamerFactory, IUserMessage userMessage) 
					: base(invoker, userMessage)
		{
			this.renamerFactory = renamerFactory;
		}

		protected override void CreateDirectory(IFolderTransferItem folderItem, IList subFolders, IList subFiles) 
		{
			// The renamer is built from the folder's current local path. Its GetNewName returns
			// either that same path or a different one.
			IDuplicateFileRenamer renamer = renamerFactory.GetRenamerForFolder(folderItem.LocalPath);

			string oldPath = folderItem.LocalPath;
			string newPath = renamer.GetNewName();
			
			// The paths are rewritten only when the name actually changed, so unchanged folders
			// skip the tree walk.
			if (oldPath != newPath) 
			{
				LocalPathChanger changer = new LocalPathChanger(oldPath, newPath);
				folderItem.Accept(changer);
			}

            try
            {
                // The download permission check runs before creation. A failure here means no
                // directory is made, and the exception is wrapped like any other.
                TransferUtils.CanDownloadItemToLocalFolder(folderItem);
                Directory.CreateDirectory(folderItem.LocalPath);
            }
            catch (Exception ex)
            {
                throw new DirectoryOperationException(ex, (IModifiableTransferItem)folderItem);
            }
		}

		/// <summary>
		/// Visits a folder and all of its descendants, replacing the old path text with the new one
		/// in each item's LocalPath. For example, with old path "D:\x" and new path "D:\y",
		/// "D:\x\f.txt" becomes "D:\y\f.txt". The Name is then rederived from the new path.
		/// </summary>
		private class LocalPathChanger : ITransferItemVisitor 
		{
			private string oldLocalPath;
			private string newLocalPath;

			public LocalPathChanger(string oldLocalPath, string newLocalPath) 
			{
				this.oldLocalPath = oldLocalPath;
				this.newLocalPath = newLocalPath;
			}

			public void VisitFileTransferItem(IFileTransferItem item) 
			{
				ChangeLocalPath(item as IModifiableTransferItem);
			}

			private void ChangeLocalPath(IModifiableTransferItem item) 
			{
				item.LocalPath = item.LocalPath.Replace(oldLocalPath, newLocalPath);
				item.Name = TransferUtils.ExtractShortName(item.LocalPath);
			}

			/// <summary>
			/// The folder is updated before its children, and Traverse carries the visitor down the
			/// whole subtree.
			/// </summary>
			public void VisitFolderTransferItem(IFolderTransferItem item) 
			{
				ChangeLocalPath(item as IModifiableTransferItem);
				item.Traverse(this);
			}
		}
	}
}
