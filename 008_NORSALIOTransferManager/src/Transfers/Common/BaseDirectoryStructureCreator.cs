/*
 * Creates a folder tree on a background thread, depth first: each folder is made before any of its
 * subfolders, and one Progress event follows each folder. Subclasses supply CreateDirectory, and
 * Run starts the walk.
 */
using System.Collections;
using System.ComponentModel;
using NORSALIO.Common;
using NORSALIO.TransferManager.Transfers.Common.DirectoryServices;
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Common
{
	/// <summary>
	/// Walks a folder item's tree top-down in the background and lets CreateDirectory make each
	/// folder, given its direct subfolders and files.
	/// </summary>
	public abstract class BaseDirectoryStructureCreator : AsyncDirectoryOperation, IDirectoryStructureCreator
	{
		protected BaseDirectoryStructureCreator(ISynchronizeInvoke invoker, IUserMessage userMessage)
			: base(invoker, userMessage)
		{
		}

		protected abstract void CreateDirectory(IFolderTransferItem folderItem, IList subFolders, IList subFiles);

		public void Run(IFolderTransferItem folder)
		{
			Start(delegate { CreateStructure(folder); });
		}

		private void CreateStructure(IFolderTransferItem folder)
		{
			// Checked once on entering each folder, so a stop takes effect between folders and not
			// inside CreateDirectory.
			if (StopRequested) StopJob();
			ArrayList subFolders = new ArrayList();
			ArrayList subFiles = new ArrayList();
			TransferItemTypeRecognizer recognizer = new TransferItemTypeRecognizer();
			foreach (ITransferItem item in folder)
			{
				if (recognizer.IsFolder(item)) subFolders.Add(item);
				else subFiles.Add(item);
			}
			// The parent is created and reported first; its subfolders then follow in the order
			// the item enumerated them.
			CreateDirectory(folder, subFolders, subFiles);
			FireProgress();
			foreach (IFolderTransferItem subFolder in subFolders)
			{
				CreateStructure(subFolder);
			}
		}
	}
}
