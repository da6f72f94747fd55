/*
 * Walks a folder download tree after a permission loss to find which subfolders may still be
 * downloaded, aborting everything else. A folder with DOWNLOAD permission is kept whole, recorded
 * in DownloadableFolders and marked to skip later permission checks; a folder without it is
 * searched further and aborted only when nothing below it was kept. The validItemFound field
 * carries that result up the recursion and is reset between top-level subfolders.
 */
using System;
using System.Collections;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.TransferManager.Transfers.Common;
using NORSALIO.TransferManager.Transfers.Common.ErrorHandling;
using NORSALIO.TransferManager.Transfers.Common.Items;
using TransferItemsUtils=NORSALIO.TransferManager.Transfers.Common.TransferItemsUtils;
using NORSALIO.WS;
using log4net;

namespace NORSALIO.TransferManager.Transfers.Download
{
    public class DownloadPermissinsFailedItemsAborter : IDownloadPermissinsFailedItemsAborter, ITransferItemVisitor
    {
        private IFolderTransferItem root;
        private ArrayList validItems = new ArrayList();
        private IFTHWebService service = null;
        private bool validItemFound = false;
        
        public DownloadPermissinsFailedItemsAborter(IFTHWebServiceFactory wsFactory)
        {
            // One service is created for the default server and then pointed at each item's server
            // before every lookup.
            service = wsFactory.CreateWebService(ServerKeys.Default);
        }

        #region IDownloadPermissinsFailedItemsAborter Members

        public void AbortNonDownloadableItems(IFolderTransferItem root, string error)
        {
            this.root = root;
            root.Traverse(this);
        }

        /// <summary>
        /// Files reached by the walk sit in a folder that was not itself kept, so they are aborted,
        /// with the abort wrapped in the disable/enable pair for subsequent item start.
        /// </summary>
        public void VisitFileTransferItem(IFileTransferItem item)
        {
            TransferItemsUtils.DisableSubsequenItemStart(item);
            item.Abort();
            TransferItemsUtils.EnableSubsequenItemStart(item);
        }

        public void VisitFolderTransferItem(IFolderTransferItem item)
        {
            if (HasDownloadPermissions(item))
            {
                validItems.Add(item);
                validItemFound = true;
                ((IModifiableTransferItem)item).SkipPermissionChecks = true;
            }
            else
            {
                // Example: root R holds A and B, both without permission; A holds A1 with
                // permission, B holds only files. Visiting A records A1, so A is kept with checks
                // skipped, then the flag is cleared because A's parent is R. B's files are
                // aborted, the flag stays false, and B is aborted.
                bool foundBefore = validItemFound;
                validItemFound = false;
                item.Traverse(this);
                if (!validItemFound)
                {
                    TransferItemsUtils.DisableSubsequenItemStart(item);
                    item.Abort();
                    TransferItemsUtils.EnableSubsequenItemStart(item);
                }
                else
                {
                    ((IModifiableTransferItem)item).SkipPermissionChecks = true;
                }
                validItemFound = foundBefore || validItemFound;
                // The flag is cleared after a direct child of the root, so each top-level
                // subfolder is judged separately.
                if (item.Parent == root)
                    validItemFound = false;
            }
        }

        /// <summary>
        /// Any failure while fetching the folder counts as no permission, which makes the caller
        /// search the folder's contents instead.
        /// </summary>
        private bool HasDownloadPermissions(IFolderTransferItem item)
        {
            try
            {
                service.Server = item.Server;
                NORSALIOFolderData folderData = service.GetFolder(item.Id);
                return PermissionUtil.HasPermission(THRUFolder.FromData(folderData), NORSALIOPermissions.DOWNLOAD);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public IFolderTransferItem[] DownloadableFolders
        {
            get { return (IFolderTransferItem[])validItems.ToArray(typeof(IFolderTransferItem)); }
        }

        #endregion

    }
}
