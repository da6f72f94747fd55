/*
 * Maps a transfer item's status to an icon index and tooltip text used by the transfer details
 * list.
 */
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers
{
    internal class UploadItemDescriptor
    {
        public static int GetFileIconIndex(ITransferItem file)
        {
            switch (file.Status)
            {
                case TransferStatus.ACTIVE:
                    // Pending and any status not listed share icon 0, the index folder rows also
                    // use.
                    return 1;
                case TransferStatus.COMPLETED:
                    return 2;
                case TransferStatus.ABORTED_BY_USER:
                case TransferStatus.ABORTED_ON_ERROR:
                    return 3;
                default:
                    return 0;
            }
        }

        public static string GetStatusDescription(ITransferItem uploadItem)
        {
            if (uploadItem.Status == TransferStatus.ABORTED_ON_ERROR)
            {
                return "Error: " + uploadItem.ErrorDescription;
            }
            if (uploadItem.Status == TransferStatus.ABORTED_BY_USER)
            {
                return "Upload of this item has been interrupted by user";
            }
            if (uploadItem.Status == TransferStatus.ACTIVE)
            {
                return "Upload in progress";
            }
            if (uploadItem.Status == TransferStatus.COMPLETED)
            {
                return "Successfully uploaded";
            }
            // Other statuses, such as pending or preparing, have no text;
            // TransferDetailsController turns this null into an empty tooltip.
            return null;
        }
    }
}
