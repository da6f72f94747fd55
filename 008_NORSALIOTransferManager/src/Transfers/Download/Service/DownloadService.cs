/*
 * Downloads a single file from the server's download page to a local path, using the web client
 * transfer that the base service supplies. The base class calls RunTransfer to perform the
 * download and CleanOnError after a failure. The file id and destination path are fixed in the
 * constructor for the life of the object.
 */
using System;
using System.ComponentModel;
using System.IO;
using log4net;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Utils;
using NORSALIO.TransferManager.Transfers.Common;
using NORSALIO.TransferManager.Transfers.Common.Items;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Transfers.Download.Service
{
	/// <summary>
	/// This class is reponsible for actually downloading the file.
	/// </summary>
	public class DownloadService : BaseTransferService, ITransferService
	{
    	private static readonly ILog log = LogManager.GetLogger(typeof(DownloadService));

        private const string DOWNLOAD_PREFIX = "download.aspx";

		/// <summary>
		/// File ID to download.
		/// </summary>
		private int fileId;

		/// <summary>
		/// Destination path where file will be saved.
		/// </summary>
		private string destinationPath;

        public DownloadService(IServerKey server, int fileId, string destinationPath, ITransferParametersObtainer tpObtainer,
                               ITransferRateCounter rateCounter, ISynchronizeInvoke invoke, IWebClientTransferFactory transferFactory)
                : base(rateCounter, tpObtainer, server, invoke, transferFactory)
        {
            this.fileId = fileId;
            this.destinationPath = destinationPath;
        }

        /// <summary>
        /// Removes the partly written destination file after a failure. Any exception from the
        /// delete is logged at debug level and swallowed, so cleanup never throws a second error.
        /// </summary>
        protected override void CleanOnError()
        {
            try
            {
                File.Delete(destinationPath);  
            }
            catch (Exception ex)
            {
                log.Debug("Unable to remove file " + destinationPath, ex);  
            }
        }

        protected override void RunTransfer(WebClientTransfer transfer, ITransferParametersObtainer tpObtainer, IServerKey server, long fileSize)
        {
            string downloadUrl = string.Format("{0}/{1}", tpObtainer.GetServerUrl(server), DOWNLOAD_PREFIX);
             
            // The file id and the current session GUID for this server are sent as the "FileID"
            // and "sessionId" pairs. fileSize is passed to the transfer along with them.
            transfer.Download(
                new Uri(downloadUrl),
                fileSize,
                destinationPath,
                Create.Pair("FileID", fileId.ToString()),
                Create.Pair("sessionId", tpObtainer.GetSessionGuid(server).ToString()));
            }
        }
}
