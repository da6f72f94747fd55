/*
 * Stores the transfer queues and restores them, taking a wait cursor session for the restore.
 */
using static NORSALIO.Common.GUI.WaitCursor;
namespace NORSALIO.TransferManager.Transfers
{
  
   public interface ITransfersPersistenceManager
   {
	   void RestoreTransferQueues(Session cursorSession);

	   void StoreTransferQueues();
   }	
}
