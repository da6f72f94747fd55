/*
 * A visitor that gathers items matching a search criteria into the public Files and Folders lists
 * while a queue is traversed. It recurses into every folder unless singleLevelOnly is set. The
 * lists are never cleared, so repeated Retrieve calls add to the earlier results.
 */
using System.Collections.Generic;
using NORSALIO.TransferManager.Transfers.Common.Queue;

namespace NORSALIO.TransferManager.Transfers.Common.Items
{
    public class ItemsRetriever : ITransferItemVisitor
    {
        public List<IFileTransferItem> Files = new List<IFileTransferItem>();
        public List<IFolderTransferItem> Folders = new List<IFolderTransferItem>();

        private TransferItemSearchCriteria searchCriteria;
        private bool singleLevelOnly = false;

        public ItemsRetriever(TransferItemSearchCriteria searchCriteria)
        {
            this.searchCriteria = searchCriteria;
        }

        public ItemsRetriever(TransferItemSearchCriteria searchCriteria, bool singleLevelOnly)
        {
            this.searchCriteria = searchCriteria;
            this.singleLevelOnly = singleLevelOnly;
        }

        public void Retrieve(ITransferQueue transferQueue)
        {
            transferQueue.Traverse(this);
        }

        public void VisitFileTransferItem(IFileTransferItem item)
        {
            if (searchCriteria.Matches(item)) Files.Add(item);
        }

        public void VisitFolderTransferItem(IFolderTransferItem item)
        {
            if (searchCriteria.Matches(item)) Folders.Add(item);
            // Children are visited even when the folder itself does not match.
            if (!singleLevelOnly) item.Traverse(this);
        }
    }
}
