/*
 * Adds to the transfer service a way to read back the IDs of uploaded files.
 */
using System.Collections.Generic;

namespace NORSALIO.TransferManager.Transfers.Common.Items {
	public interface IUploadService : ITransferService {
		List<int> GetUploadedFileIDs();
	}
}
