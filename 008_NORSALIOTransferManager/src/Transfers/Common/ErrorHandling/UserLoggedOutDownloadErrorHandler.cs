/*
 * Deletes the local file or folder left by a download that failed because the user was logged out
 * or disabled. A failure to delete is logged, not rethrown.
 */
using System;
using System.IO;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.TransferManager.Transfers.Common.Queue;
using NORSALIO.WS;
using log4net;

namespace NORSALIO.TransferManager.Transfers.Common.ErrorHandling {

  internal class UserLoggedOutDownloadErrorHandler : UserLoggedOutErrorHandler {

    #region Constructors / Destructors

    public UserLoggedOutDownloadErrorHandler(
        IFTHWebServiceFactory serviceFactory,
        IMainTransferQueue downloadQueue,
        IMainTransferQueue uploadQueue
      ) : base(serviceFactory, downloadQueue, uploadQueue) {
    }

    #endregion

    #region Methods

    protected override void ProcessError(Exception error, IModifiableTransferItem item) {
      try {
        // The visitor chooses the delete by item kind: a file deletes one file, and a folder
        // deletes the directory and all its contents. Both use item.LocalPath rather than the
        // lambda argument.
        item.Accept(
          new TransferItemVisitor(
            file => File.Delete(item.LocalPath),
            folder => Directory.Delete(item.LocalPath, true)));
      } catch (Exception e) {
        ILog logger = LogManager.GetLogger(typeof(UserLoggedOutDownloadErrorHandler));
        logger.Error(
          "Can't delete downloaded file/directory when user was loggout/disabled",
          e);
      }
    }

    /// <summary>
    /// Returns a fresh handler that shares this one's service factory and both queues.
    /// </summary>
    public override IErrorHandler CreateInstance() {
      return new UserLoggedOutDownloadErrorHandler(
        this.serviceFactory,
        this.downloadQueue,
        this.uploadQueue);
    }

    #endregion

  }
}
