using System.Collections;
using System.Collections.Generic;
using System.Text;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.Utils;
using NORSALIO.Common;
using NORSALIO.TransferManager.Explorer;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Common.Queue;

namespace NORSALIO.TransferManager.Transfers.Common.ErrorHandling
{
	public static class ErrorHandlerUtils
	{
		private const int FILE_FOLDER_LIST_LIMIT = 10;

		/// <summary>
		/// Items of one abort: the files and folders that were still running.
		/// </summary>
		public class AffectedItems
		{
			public List<IFileTransferItem> Files;
			public List<IFolderTransferItem> Folders;

			public int ItemsCount
			{
				get { return Files.Count + Folders.Count; }
			}
		}

		public static void AbortTransferItems(IList items, string message)
		{
			foreach (ITransferItem item in items)
			{
				item.AbortOnError(message);
			}
		}

		/// <summary>
		/// Aborts every unfinished item of the queue going to the item's server and destination
		/// folder, the item itself last, then lets the queue go on and refreshes the destination in
		/// the explorer when it is loaded there.
		/// </summary>
		public static AffectedItems AbortAllRelatedItems(IModifiableTransferItem item, IMainTransferQueue queue,
			IExplorerMediator explorer, string message)
		{
			TransferItemSearchCriteria criteria = new TransferItemSearchCriteria();
			criteria.Server = item.Server;
			criteria.DestinationFolderId = item.DestinationFolderId;
			criteria.Statuses = new TransferStatus[] { TransferStatus.ACTIVE, TransferStatus.PENDING, TransferStatus.PREPARING };
			ItemsRetriever retriever = new ItemsRetriever(criteria);
			retriever.Retrieve(queue);

			queue.DisableSubsequentItemsStart();
			AbortTransferItems(retriever.Folders, message);
			AbortTransferItems(retriever.Files, message);
			item.AbortOnError(message);
			queue.EnableSubsequentItemsStart();
			queue.StartSubsequentItems();

			THRUFolderKey folderKey = THRUFolderKey.ById(item.DestinationFolderId);
			if (explorer.Model.GetEntry(folderKey) != null) explorer.SilentRefreshTHRUFolder(folderKey);

			AffectedItems affected = new AffectedItems();
			affected.Files = retriever.Files;
			affected.Folders = retriever.Folders;
			return affected;
		}

		/// <summary>
		/// A child item reports the destination of its parent.
		/// </summary>
		public static string GetDestinationPath(IModifiableTransferItem item)
		{
			return item.Parent == null ? item.DestinationPath : item.Parent.DestinationPath;
		}

		public static void DisplayTransferInterruptedMessage(string operation, string reasonFormat, string destinationPath,
			IList files, IList folders)
		{
			StringBuilder builder = new StringBuilder();
			builder.AppendFormat("{0} of the following {1} has been interrupted\r\n", operation,
				FileFolderMessage.Construct(files.Count, folders.Count));
			builder.AppendFormat(reasonFormat, destinationPath);
			FilesFoldersListUtils.AppendTransferItemFilesFoldersList(builder, folders, files, FILE_FOLDER_LIST_LIMIT);
			Show.Error(builder.ToString());
		}
	}
}
