/*
 * Shows the error message about a bad folder.
 */
namespace NORSALIO.TransferManager.Transfers
{
   public interface IBadFolderMessage
   {
	   void ShowBadFolderErrorMessage();
   }
}
