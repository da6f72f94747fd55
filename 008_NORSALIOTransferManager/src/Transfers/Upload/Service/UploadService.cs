/*
 * Uploads one local file over HTTP to a server folder and collects the file IDs the server
 * assigns. Start rejects files above the size limit before the base transfer begins. RunTransfer
 * sends the file to the server's upload page with the session, folder, overwrite flag and
 * URL-encoded file name. OnTransferComplete gathers IDs from the response headers.
 * GetUploadedFileIDs hands them to FileUploadStrategy or throws the server's file-not-found
 * exception when there are none.
 */
namespace NORSALIO.TransferManager.Transfers.Upload.Service
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Web;
	using NORSALIO.TransferManager.Transfers.Common;
	using NORSALIO.TransferManager.Transfers.Common.Items;
	using NORSALIO.Common;
	using NORSALIO.Common.Utils;
	using NORSALIO.Common.CollectionUtils;
	using log4net;
    using NORSALIO.WS;

	/// <summary>
	/// Realisation of the IUploadService interface
	/// </summary>
	public class UploadService : BaseTransferService, IUploadService
	{
		private string localPath;
		private int targetFolderId;
		private string UPLOAD_PREFIX = "upload.aspx";
		private List<int> uploadedIds = new List<int>();
        private static ILog log = LogManager.GetLogger(typeof(UploadService));

        public UploadService(IServerKey server, int targetFolderId, string localPath, ITransferParametersObtainer tpObtainer, 
			ITransferRateCounter uploadRateCounter, ISynchronizeInvoke invoke, IWebClientTransferFactory transferFactory) : base(uploadRateCounter, tpObtainer, server, invoke, transferFactory)
		{
			this.localPath = localPath;
			this.targetFolderId = targetFolderId;
		}

        public override void Start(long fileSize)
        {
            // The size is checked before any bytes are sent, so FileTooBigErrorHandler can warn
            // and abort at once.
            if (fileSize > _2GB)
            {
                throw new FileTooBigToUploadException();
            }
            base.Start(fileSize);
        }

        protected override void RunTransfer(WebClientTransfer transfer, ITransferParametersObtainer tpObtainer, IServerKey server, long fileSize)
		{
			string sessionId = tpObtainer.GetSessionGuid(server).ToString();
			// EntityCount is fixed at 1 and the single file's name goes in filename0: one file per
			// request.
			transfer.Upload(
				new Uri(WsUrlUtils.CombineUrl(tpObtainer.GetServerUrl(server), UPLOAD_PREFIX)),
				localPath, new Pair<string,string>[]
		                                   {
		                                       Create.Pair<string, string>("NoRedirect", "1"),
		                                       Create.Pair<string, string>("sessionId", sessionId),
		                                       Create.Pair<string, string>("FolderID", targetFolderId.ToString()),
		                                       Create.Pair<string, string>("EntityCount", "1"),
											   Create.Pair<string, string>("overwrite", tpObtainer.OverrideExistingItems ? "1" : "0"),
                                               Create.Pair<string, string>("filename0", HttpUtility.UrlEncode(TransferUtils.ExtractShortName(localPath))),
											   Create.Pair<string, string>("upload", "true")
		                                   });
		}

		protected override void CleanOnError()
		{
		}

		protected override void OnTransferComplete(Dictionary<string, string> headers)
		{
			// The list is cleared first, so IDs from an earlier transfer on this service are not
			// reported again.
			uploadedIds.Clear();
			foreach(string key in headers.Keys)
			{
				// Any header whose name begins with "X-FileID" counts; for example, a header value
				// "42" adds 42 to the list.
				if (key.StartsWith("X-FileID"))
				{
					try
					{
						uploadedIds.Add(int.Parse(headers[key]));
						
					} 
					catch(FormatException)
					{
						// A malformed value is logged and skipped; if no value parses,
						// GetUploadedFileIDs throws later.
						log.Error("Cannot parse server response header");
					}
				}
			}
			
			base.OnTransferComplete (headers);
		}

		
		public List<int> GetUploadedFileIDs()
		{
			if (uploadedIds.Count == 0) throw new NORSALIOFileNotFoundException("File not found on the Thru server.", null);
			return uploadedIds;
		}
	}
}
