/*
 * Starts uploads into a target folder, chosen through a dialog or given as a path with contents or
 * as prepared items for a server, and can remove an item. BeforeItemsStart passes listeners a list
 * of items.
 */
using System;
using System.Collections.Generic;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Transfers.Upload {
	public interface IUploadManager {
		void UploadFoldersWithDialog(THRUFolder folder);
		void UploadFilesWithDialog(THRUFolder folder);
		void Upload(THRUFolder folder, string path, IList<string> contents, IServerKey server);
		void Upload(THRUFolder folder, string path, List<ITransferItem> items, IServerKey server);

		void RemoveItem(ITransferItem item);

		event Action<List<ITransferItem>> BeforeItemsStart;
	}
}
