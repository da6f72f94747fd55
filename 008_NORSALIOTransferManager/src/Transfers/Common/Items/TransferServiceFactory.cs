/*
 * Makes a new upload or download service for each item from that item's server and local path.
 * Uploads are keyed by the destination folder id and downloads by the item's id. All services
 * share the parameter obtainer, invoker and web-client transfer factory, plus the rate counter for
 * their direction.
 */
using System.ComponentModel;

namespace NORSALIO.TransferManager.Transfers.Common.Items
{
    public class TransferServiceFactory : ITransferServiceFactory
    {
        private ITransferParametersObtainer tpObtainer;
        private ITransferRateCounter uploadRateCounter;
        private ITransferRateCounter downloadRateCounter;
        private IWebClientTransferFactory transferFactory;
        private ISynchronizeInvoke invoker;

        /// <summary>
        /// The download counter comes before the upload counter here, the opposite of the field
        /// order, so callers must pass them in this order.
        /// </summary>
        public TransferServiceFactory(
            ITransferParametersObtainer tpObtainer, 
            ISynchronizeInvoke invoker,
            ITransferRateCounter downloadRateCounter, 
            ITransferRateCounter uploadRateCounter, 
            IWebClientTransferFactory transferFactory     
            )
        {
            this.tpObtainer = tpObtainer;
            this.uploadRateCounter = uploadRateCounter;
            this.downloadRateCounter = downloadRateCounter;
            this.transferFactory = transferFactory;
            this.invoker = invoker;
        }

        public IUploadService GetUploadService(ITransferItem item)
        {
            IUploadService service = new Upload.Service.UploadService(
                item.Server,
                item.DestinationFolderId, 
                item.LocalPath, 
                tpObtainer,
                uploadRateCounter,
                invoker,
                transferFactory);
            return service;
        }

        public ITransferService GetDownloadService(ITransferItem item)
        {
            return new Download.Service.DownloadService(
                item.Server,
                item.Id, 
                item.LocalPath, 
                tpObtainer,
                downloadRateCounter,
                invoker,
                transferFactory);
        }

    }
}
