/*
 * Download strategy for whole folders, built on the base folder strategy. The pre-check computes
 * the folder size and checks that the folder still exists on the server. Both the post-check and
 * prepare steps do nothing. The remote tree is read through NORSALIOFolderReader, and local
 * folders are made by LocalDirectoryStructureCreator, which is handed the same renamer factory so
 * that duplicate naming follows DuplicateFileRenamerFactory.
 */
using NORSALIO.TransferManager.Transfers.Common.Items;

using NORSALIO.TransferManager.Transfers.Common;
using NORSALIO.TransferManager.Transfers.Common.DirectoryServices;

using NORSALIO.TransferManager.Transfers.Download.Service;
using System.ComponentModel;
using NORSALIO.WS;
using NORSALIO.TransferManager.Transfers.Items;
using NORSALIO.Common;
using System.Web.Services.Protocols;

namespace NORSALIO.TransferManager.Transfers.Download
{
    public class FolderDownloadStrategy : BaseFolderTransferStrategy
    {
        private readonly IDuplicateFileRenamerFactory renamerFactory;
        private readonly IFTHWebServiceFactory serviceFactory;
        private readonly ITransferItemFactory itemFactory;

        public FolderDownloadStrategy(ITransferErrorHandler errorHandler, ITransferUtils transferUtils,
            ISynchronizeInvoke invoker, IUserMessage userMessage, IDuplicateFileRenamerFactory renamerFactory,
            IFTHWebServiceFactory serviceFactory, ITransferItemFactory itemFactory) :
            base(errorHandler, transferUtils, invoker, userMessage)
        {
            this.renamerFactory = renamerFactory;
            this.serviceFactory = serviceFactory;
            this.itemFactory = itemFactory;
        }

        protected override void DoPreCheck(IModifiableTransferItem item)
        {
            try
            {
                // The size is requested with the last argument set to true and is stored on the
                // item before the deletion check runs.
                item.Size = transferUtils.GetFolderSize(item.Server, item.Id, true);
                transferUtils.CheckNotDeleted(item);
            }
            catch (SoapException)
            {                
            }
        }

        protected override void DoPostCheck(IModifiableTransferItem item)
        {}

        protected override void DoPrepare(IModifiableTransferItem item)
        {}

        protected override IDirectoryReader GetDirectoryReader(ISynchronizeInvoke invoker, IUserMessage userMessage)
        { 
            return new NORSALIOFolderReader(this.itemFactory, this.serviceFactory, transferUtils, invoker, userMessage); 
        }

        protected override IDirectoryStructureCreator GetDirectoryStructureCreator(ISynchronizeInvoke invoker,
            IUserMessage userMessage) 
        { 
            // The renamer factory passed in here is how the OverrideExistingFilesOnDownload
            // setting reaches folder creation.
            return new LocalDirectoryStructureCreator(invoker, renamerFactory, userMessage);
        }
    }
}
