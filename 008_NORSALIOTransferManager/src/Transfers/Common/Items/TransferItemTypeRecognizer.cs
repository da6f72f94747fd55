/*
 * Tells folders from files by double dispatch: IsFolder has the item accept this visitor, and the
 * visit method that runs sets the flag read right afterwards. Each visit overwrites the flag, so
 * one instance can be reused item after item.
 */
namespace NORSALIO.TransferManager.Transfers.Common.Items
{
    public class TransferItemTypeRecognizer : ITransferItemVisitor
    {
        private bool isFolder = false;

        public bool IsFolder(ITransferItem item)
        {
            item.Accept(this);
            return isFolder;
        }

        public void VisitFileTransferItem(IFileTransferItem item)
        {
            isFolder = false;
        }

        public void VisitFolderTransferItem(IFolderTransferItem item)
        {
            isFolder = true;
        }
    }
}
