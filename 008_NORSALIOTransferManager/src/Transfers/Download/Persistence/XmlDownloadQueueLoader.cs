/*
 * Rebuilds download queue items from the saved XML file. The base loader calls LoadFolder and
 * LoadFile for each node, and each method reads the shared item fields, validates them, and asks
 * the item factory for a folder or file download item. After an item is created, it is cast to the
 * modifiable interface so that SetCommonParams can apply the remaining saved fields and link it to
 * its parent. Nodes that fail validation produce null instead of an item.
 */
using System.Xml;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Common.Queue;
using NORSALIO.TransferManager.Transfers.Download;
using NORSALIO.TransferManager.Transfers.Items;
using NORSALIO.TransferManager.Transfers.Persistence;

namespace NORSALIO.TransferManager.Transfers.Download.Persistence
{
    public class XmlDownloadQueueLoader : BaseXmlTransferQueueLoader, ITransferQueueLoader
    {
        private ITransferItemFactory transferItemFactory;


        public XmlDownloadQueueLoader(ITransferItemFactory transferItemFactory, string fileName)
            : base(fileName)
        {
            this.transferItemFactory = transferItemFactory;
        }

        protected override IFolderTransferItem LoadFolder(ITransferQueue queue, XmlNode node, IFolderTransferItem parent)
        {
            // Reads the fields that every saved item shares into an ItemData value, before any
            // download-specific check runs.
            ItemData data = ReadCommonItemParams(node);
            // A folder whose saved data fails the download check yields no item at all.
            if (!data.FolderValidForDownload())
                return null;

            IFolderTransferItem folder = transferItemFactory.CreateFolderDownloadItem(
                    data.server,
                    queue,
                    data.id,
                    data.remotePath,
                    data.destPath,
                    data.size,
                    data.folderType);

            // The cast assumes the factory returns items that also implement
            // IModifiableTransferItem.
            IModifiableTransferItem mtl = (IModifiableTransferItem)folder;
            SetCommonParams(data, mtl, parent);

            return folder;
        }

        protected override IFileTransferItem LoadFile(ITransferQueue queue, XmlNode node, IFolderTransferItem parent)
        {
            ItemData data = ReadCommonItemParams(node);
            if (!data.FileValidForDownload())
                return null;

            // File items also need the parent folder id, and they take a version built from the
            // saved version number and modification date. The final argument is passed as null.
            IFileTransferItem file = transferItemFactory.CreateFileDownloadItem(
                data.server,
                queue,
                data.parentFolderId,
                data.id,
                data.remotePath,
                data.size,
                data.destPath,
                new FileVersionInfo(data.version, data.dateModified),
                null);


            IModifiableTransferItem mtl = (IModifiableTransferItem)file;
            SetCommonParams(data, mtl, parent);

            return file;
        }
    }
}
