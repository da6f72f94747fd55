/*
 * Defines the read-only view of a queued transfer, its lifecycle states and the callbacks it
 * raises. Callers watch an item through its properties and events, drive it with the lifecycle
 * calls, and dispatch on file or folder kind through Accept.
 */
using System;
using NORSALIO.Common;
using Utils = NORSALIO.Common.Utils;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Transfers.Common.Items {
	/// <summary>
	/// Passes the item's index and the status it left, so listeners can compare the old status with
	/// the new one.
	/// </summary>
	public delegate void TransferItemStatusChangedDelegate(int index, ITransferItem item, TransferStatus prevStatus);
	/// <summary>
	/// Carries a size increase and a percentage for one data portion, with the index locating the
	/// item.
	/// </summary>
	public delegate void TransferItemOperationDelegate(int index, ITransferItem item, long increase, int percentage);
	public delegate void ItemSizeChangedDelegate(ITransferItem item, long increase);
	public delegate void ItemInterrupted(ITransferItem item);

	/// <summary>
	/// Stop reasons are kept apart: user abort, error abort and disconnect interruption each have
	/// their own value.
	/// </summary>
	public enum TransferStatus {
		PENDING, PREPARING, ACTIVE, ABORTED_BY_USER, ABORTED_ON_ERROR, INTERRUPTED_ON_DISCONNECT, COMPLETED_WITH_ERRORS, COMPLETED
	}

	public interface ITransferItem {
		long Size { get; }
		
		DateTime DateAdded { get; }
		
		DateTime TimeStarted { get; }
		
		long ProcessedSize { get; }
		
		int TransferPercentage { get; }
		
		string Name { get; }
		
		string DestinationPath { get; }
		
		int Id { get; }
		
		string ErrorDescription { get; }
		
		IServerKey Server { get; }
		
		string LocalPath { get; }
		
		string RemotePath { get; }
		
		TransferStatus Status {get; set;}
		
		MinorTransferStatus MinorStatus { get; }
		
		int DestinationFolderId { get; }

		int ParentFolderId { get; }

		IFolderTransferItem Parent { get; }
		
		event TransferItemStatusChangedDelegate ItemStatusChanged;

		event TransferItemOperationDelegate NextDataPortion;

		event ItemSizeChangedDelegate ItemSizeChanged;

		event ItemInterrupted ItemInterrupted;
		
		event Utils.NoArgsAction TransferProgress;

		void Start();

		void Abort();

		void AbortOnError(string description);

		void Prepare();

		void Restart();

		void Resume();
		
		void StopTransfer();

		DateTime TransferStoppedAt { get; }

		void Accept(ITransferItemVisitor visitor); 
	}
}
