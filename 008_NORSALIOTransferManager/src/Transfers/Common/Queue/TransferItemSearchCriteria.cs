/*
 * A filter over transfer items in which every field left at its unset value (-1, null, or a
 * DateTime of zero ticks) is ignored, and every set field must equal the item's value. Matches
 * joins these tests with AND. SELECT_ALL_ITEMS leaves every field unset and matches any item; its
 * fields are public and writable.
 */
using System;

using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Transfers.Common.Queue
{
    public class TransferItemSearchCriteria
    {
        public static readonly TransferItemSearchCriteria SELECT_ALL_ITEMS = new TransferItemSearchCriteria();

        public int Id = -1;
        public int DestinationFolderId = -1;
        public DateTime DateAdded = new DateTime(0);
        public String Name = null;
        public String RemotePath = null;
        public String LocalPath = null;
        public String DestinationPath = null;
        /// <summary>
        /// A non-null empty array matches no item, because StatusInList finds nothing in it.
        /// </summary>
        public TransferStatus[] Statuses = null;
        public IServerKey Server = null;
        public int ParentFolderId = -1;

        public bool Matches(ITransferItem item)
        {
            // Strings are compared with ==, so the match is exact and case-sensitive. Example:
            // Name "a.txt" with Statuses {ACTIVE, PREPARING} matches an item named "a.txt" in
            // either of those statuses. The server test calls Equals on the item's server.
            bool result = (Id == -1 || item.Id == Id)
                          && (DateAdded == new DateTime(0) || item.DateAdded == DateAdded)
                          && (Name == null || item.Name == Name)
                          && (DestinationPath == null || item.DestinationPath == DestinationPath)
                          && (DestinationFolderId == -1 || item.DestinationFolderId == DestinationFolderId)
                          && (Statuses == null || StatusInList(item.Status, Statuses))
                          && (Server == null || item.Server.Equals(Server))
                          && (RemotePath == null || item.RemotePath == RemotePath)
                          && (LocalPath == null || item.LocalPath == LocalPath)
                          && (ParentFolderId == -1 || item.ParentFolderId == ParentFolderId);
            return result;
        }

        private bool StatusInList(TransferStatus status, TransferStatus[] statuses)
        {
            foreach (TransferStatus s in statuses)
            {
                if (status == s)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
