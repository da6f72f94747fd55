/*
 * Extends the read-only transfer item contract with setters for its identity, paths, timing,
 * server, error text, parent folder and minor status, so code that builds or drives a transfer can
 * fill these in, plus two calls for reporting progress.
 */
using System;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Transfers.Common.Items {
	public interface IModifiableTransferItem : ITransferItem {
		long Size { get; set; }
		DateTime DateAdded { get; set; }
		DateTime TimeStarted { get; set; }
		string Name { get; set; }
		string DestinationPath { get; set; }
		int Id { get; set; }
		string ErrorDescription { get; set; }
		IServerKey Server { get; set; }
		string LocalPath { get; set; }
		string RemotePath { get; set; }
		int DestinationFolderId { get; set; }
		int ParentFolderId { get; set; }
		
		IFolderTransferItem Parent { get; set; }
		
		MinorTransferStatus MinorStatus { get; set; }
		
		bool SkipPermissionChecks { get; set; }
		
		void FireTransferProgress();
		void SetTransferInfo(long bytesTransfered, int transferCompleteness);
	}
}
