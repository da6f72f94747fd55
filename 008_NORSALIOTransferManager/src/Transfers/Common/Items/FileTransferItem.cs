/*
 * Describes a single file in a transfer. FileVersionInfo keeps a version number and modification
 * time, taken either from file data or given directly. FileTransferItem adds that version
 * information and the file data to the shared item state. Accept calls the visitor's file-specific
 * method, so a visitor passed to a folder's Traverse gets the file callback for this item.
 */
using System;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.WS;
using NORSALIO.TransferManager.Transfers.Download;
using NORSALIO.TransferManager.Transfers.Common.Queue;

namespace NORSALIO.TransferManager.Transfers.Common.Items
{
    public class FileVersionInfo
    {
        public int Version;
        public DateTime DateModified;

        public FileVersionInfo(NORSALIOFileData file)
        {
            Version = file.Version;
            DateModified = file.DateModified;
        }

        public FileVersionInfo(int version, DateTime dateModified)
        {
            Version = version;
            DateModified = dateModified;
        }
    }

    public class FileTransferItem: BaseTransferItem, IFileTransferItem
    {
        #region Constructor

        public FileTransferItem(ITransferQueue queue, IServerKey server, IItemTransferStrategy strategy):base(queue, server, strategy)
	    {
        }

        #endregion

        public FileVersionInfo VersionInfo { get; set; }

        public NORSALIOFileData FileData { get; set; }

        public override void Accept(ITransferItemVisitor visitor)
        {
            visitor.VisitFileTransferItem(this);
        }
    }
}
