/*
 * Builds transfer error handlers, pairing the exception handler registry of one direction with
 * that same direction's message utilities. Every call returns a new TransferErrorHandler, while
 * the registries and utilities are shared by all handlers of a direction.
 */
using NORSALIO.TransferManager.Transfers.Common.ErrorHandling;

namespace NORSALIO.TransferManager.Transfers.Common.Items
{
    public class TransferErrorHandlerFactory : ITransferErrorHandlerFactory
    {
        private ITransferErrorMessageUtils uploadMessageUtils;
        private ITransferErrorMessageUtils downloadMessageUtils;

        private IExceptionHandlerRegistry uploadHandlerRegistry;
        private IExceptionHandlerRegistry downloadHandlerRegistry;

        public TransferErrorHandlerFactory(
            ITransferErrorMessageUtils uploadMessageUtils,
            ITransferErrorMessageUtils downloadMessageUtils,
            IExceptionHandlerRegistry uploadHandlerRegistry,
            IExceptionHandlerRegistry downloadHandlerRegistry)
        {
            this.uploadMessageUtils = uploadMessageUtils;
            this.downloadMessageUtils = downloadMessageUtils;
            this.uploadHandlerRegistry = uploadHandlerRegistry;
            this.downloadHandlerRegistry = downloadHandlerRegistry;
        }

        public ITransferErrorHandler CreateUploadErrorHandler()
        {
            // Upload handlers never see the download registry or messages, and download handlers
            // never see the upload ones.
            return new TransferErrorHandler(
                uploadHandlerRegistry,
                uploadMessageUtils);
        }

        public ITransferErrorHandler CreateDownloadErrorHandler()
        {
            return new TransferErrorHandler(
                downloadHandlerRegistry,
                downloadMessageUtils);
        }
    }
}
