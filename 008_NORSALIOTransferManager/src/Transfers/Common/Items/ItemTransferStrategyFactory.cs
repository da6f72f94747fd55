/*
 * Builds the four item transfer strategies, file or folder by upload or download, and gives each a
 * new error handler for its direction. Most dependencies come through the constructor. The service
 * factory and the item factory come through write-only setters and are read only when a strategy
 * is built, so they must be set before the matching Get method is called.
 */
using System.ComponentModel;

using NORSALIO.Common;
using NORSALIO.TransferManager.Transfers.Download;
using NORSALIO.TransferManager.Transfers.Download.Service;
using NORSALIO.TransferManager.Transfers.Items;
using NORSALIO.TransferManager.Transfers.Upload.Service;

namespace NORSALIO.TransferManager.Transfers.Common.Items
{
    public class ItemTransferStrategyFactory : IItemTransferStrategyFactory
    {
        private ITransferServiceFactory transferServiceFactory;
        /// <summary>
        /// Used only by the folder download strategy.
        /// </summary>
        private WS.IFTHWebServiceFactory webServiceFactory;
        
        private ITransferErrorHandlerFactory errorHandlerFactory;
        private ITransferUtils transferUtils;
        private IDuplicateFileRenamerFactory renamerFactory;
        private ISynchronizeInvoke invoker;
        private IUserMessage userMessage;
        private ITransferParametersObtainer tpObtainer;
        private ITransferItemFactory itemFactory;

        public ItemTransferStrategyFactory(ITransferErrorHandlerFactory errorHandlerFactory, ITransferUtils transferUtils, IDuplicateFileRenamerFactory renamerFactory, ISynchronizeInvoke invoker, IUserMessage userMessage, WS.IFTHWebServiceFactory webServiceFactory, ITransferParametersObtainer tpObtainer)
        {
            this.errorHandlerFactory = errorHandlerFactory;
            this.transferUtils = transferUtils;
            this.renamerFactory = renamerFactory;
            this.invoker = invoker;
            this.userMessage = userMessage;
            this.webServiceFactory = webServiceFactory;
            this.tpObtainer = tpObtainer;
        }

        /// <summary>
        /// Passed to the file strategies; it is null until this setter runs.
        /// </summary>
        public ITransferServiceFactory TransferServiceFactory
        {
            set
            {
                transferServiceFactory = value;
            }
        }

        /// <summary>
        /// Passed to the folder strategies. TransferItemFactory takes this factory through its own
        /// setter, so the two are linked after both are built.
        /// </summary>
        public ITransferItemFactory ItemFactory
        {
            set
            {
                itemFactory = value;
            }
        }

        public IItemTransferStrategy GetFileUploadStrategy()
        {
            // Each call makes a new handler, so no two strategies share one.
            ITransferErrorHandler handler = errorHandlerFactory.CreateUploadErrorHandler();
            return new Upload.FileUploadStrategy(transferServiceFactory, handler, transferUtils);
        }

        public IItemTransferStrategy GetFolderUploadStrategy()
        {
            ITransferErrorHandler handler = errorHandlerFactory.CreateUploadErrorHandler();
            return new Upload.FolderUploadStrategy(handler, transferUtils, invoker, userMessage, itemFactory, tpObtainer as ITransferParametersObtainer); 
        }

        public IItemTransferStrategy GetFileDownloadStrategy()
        {
            ITransferErrorHandler handler = errorHandlerFactory.CreateDownloadErrorHandler();
            // Only the download strategies receive the duplicate file renamer factory.
            return new FileDownloadStrategy(transferServiceFactory, handler, transferUtils, renamerFactory);
        }

        public IItemTransferStrategy GetFolderDownloadStrategy()
        {
            ITransferErrorHandler handler = errorHandlerFactory.CreateDownloadErrorHandler();
            return new FolderDownloadStrategy(handler, transferUtils, invoker, userMessage, renamerFactory, webServiceFactory, itemFactory);            
        }

        
    }
}
