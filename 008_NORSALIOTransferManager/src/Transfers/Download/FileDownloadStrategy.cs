/*
 * Download strategy for single files, hooked into the base transfer strategy through overrides.
 * Setup gives the item a local path from the duplicate renamer and fetches the server file record.
 * The post-check later compares against that record's version snapshot, so setup has to run before
 * the post-check. The pre-check runs the permission, free space, deletion and local folder checks,
 * and the transfer service comes from the factory's download side.
 */
using NORSALIO.TransferManager.Transfers.Common;
using NORSALIO.TransferManager.Transfers.Common.Items;

using NORSALIO.TransferManager.Transfers.Common.Queue;
using NORSALIO.TransferManager.Transfers.Upload;

using NORSALIO.Common;
using System.Diagnostics;
using FileVersionInfo = NORSALIO.TransferManager.Transfers.Common.Items.FileVersionInfo;
using NORSALIO.TransferManager.Transfers.Common.ErrorHandling;
using NORSALIO.Common.Exceptions;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Transfers.Download
{
    public class FileDownloadStrategy : BaseFileTransferStrategy
    {
        private IDuplicateFileRenamerFactory renamerFactory;

        public FileDownloadStrategy(ITransferServiceFactory transferServiceFactory, ITransferErrorHandler errorHandler,
            ITransferUtils transferUtils, IDuplicateFileRenamerFactory renamerFactory) : 
            base(transferServiceFactory, errorHandler, transferUtils)
        {
            this.renamerFactory = renamerFactory;
        }

        protected override void DoSetupTransfer(IModifiableTransferItem item)
        {
            IDuplicateFileRenamer renamer = renamerFactory.GetRenamerForFile(item.LocalPath);
            // The local path is replaced by the renamer's result, and the display name is then
            // taken from that new path, so both stay consistent.
            item.LocalPath = renamer.GetNewName();
            item.Name = TransferUtils.ExtractShortName(item.LocalPath);
			
			NORSALIOFileData file = transferUtils.GetNorsalioFileById(item.Server, item.Id);
            // The cast assumes that every item passed to this strategy is a file item.
            IFileTransferItem itemFile = (IFileTransferItem)item;
			// This snapshot is what DoPostCheck passes to CheckVersionNotModified after the
			// transfer.
			itemFile.VersionInfo = new FileVersionInfo(file);
			itemFile.FileData = file;
        }

        protected override ITransferService GetTransferService(ITransferServiceFactory factory, ITransferItem item)
        {
            return factory.GetDownloadService(item);
        }

        protected override void DoPreCheck(IModifiableTransferItem item) 
        {
            // The permission check on the parent folder is bypassed when the item has
            // SkipPermissionChecks set, but the remaining checks always run.
            if (!item.SkipPermissionChecks)
                transferUtils.CheckCanDownload(item.Server, item.ParentFolderId, true);

            transferUtils.CheckEnoughSpace(item);
            transferUtils.CheckNotDeleted(item);

			TransferUtils.CanDownloadItemToLocalFolder(item);
        }

        protected override void DoPostCheck(IModifiableTransferItem item)
        {
			transferUtils.CheckVersionNotModified(item.Server, item.Id, ((IFileTransferItem)item).VersionInfo);
        }
    }
}
