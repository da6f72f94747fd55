/*
 * Drives a single-file upload through the hooks of the base transfer strategy. Setup checks that
 * the local file exists and records its short name and byte length. The transfer service is the
 * factory's upload service. The pre-check validates the target folder unless permission checks are
 * skipped. The post-check, for an item still active, reads the server-assigned ID from the
 * `service` field, which must hold that upload service. It then loads the server's file data and
 * version info onto the item.
 */
namespace NORSALIO.TransferManager.Transfers.Upload
{
	using System.IO;
	using System.Collections.Generic;
    
	using NORSALIO.WS;
	using NORSALIO.Common;
	using NORSALIO.Common.Utils;
	using NORSALIO.TransferManager.Transfers.Common;
	using NORSALIO.TransferManager.Transfers.Common.Items;

	/// <summary>
	/// Стратегия закачки файла
	/// </summary>
	public class FileUploadStrategy : BaseFileTransferStrategy
	{
		public FileUploadStrategy(ITransferServiceFactory transferServiceFactory, ITransferErrorHandler errorHandler,
			ITransferUtils transferUtils) : base(transferServiceFactory, errorHandler, transferUtils)
		{
		}

		
		protected override void DoSetupTransfer(IModifiableTransferItem item)
		{
			// A missing file raises FileNotFoundException, which FileNotFoundErrorHandler is
			// written to handle by aborting the item.
			if (!File.Exists(item.LocalPath)) throw new FileNotFoundException();
			item.Name = TransferUtils.ExtractShortName(item.LocalPath);
			FileInfo fileInfo = new FileInfo(item.LocalPath);
			item.Size = fileInfo.Length;
		}


		protected override ITransferService GetTransferService(ITransferServiceFactory factory, ITransferItem item)
		{
			return factory.GetUploadService(item);
		}


		protected override void DoPreCheck(IModifiableTransferItem item)
		{
			if (!item.SkipPermissionChecks)
			{
				transferUtils.CheckUploadTargetFolderValid(item.Server, item.DestinationFolderId);
			}
			item.FireTransferProgress();
		}

		protected override void DoPostCheck(IModifiableTransferItem item)
		{
			if (item.Status == TransferStatus.ACTIVE)
			{
				System.Diagnostics.Debug.Assert(service is IUploadService, "FileUploadStrategy: transefer service does not supports IUploadService interface. Check if it is created using GetUploadService");
				IUploadService uploadService = (IUploadService) service;
				List<int> uploadedIds = uploadService.GetUploadedFileIDs();
                System.Diagnostics.Debug.Assert(uploadedIds.Count == 1, "Only one file at a time upload is implemented");

				// GetUploadedFileIDs throws when the server reported no ID, so at least one ID
				// exists here. Only the first is used, because one request uploads one file.
				item.Id = uploadedIds[0];
				IFileTransferItem fileItem = (IFileTransferItem) item;
				NORSALIOFileData norsalioFile = transferUtils.GetNorsalioFile(item.Server, item.Id);
			    
				// Version info and file data both come from the same server lookup by the new ID,
				// so they describe the file that was just uploaded.
				fileItem.VersionInfo = new FileVersionInfo(norsalioFile);
                fileItem.FileData = norsalioFile;
				// изменились данные, это нужно показать пользователю
				item.FireTransferProgress();
			}
		}
	}
}
