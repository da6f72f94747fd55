/*
 * Action kinds for removing upload items or download items.
 */
namespace NORSALIO.TransferManager.Transfers
{
	public enum TmActionKind { REMOVE_UPLOAD_ITEMS, REMOVE_DOWNLOAD_ITEMS }
}
