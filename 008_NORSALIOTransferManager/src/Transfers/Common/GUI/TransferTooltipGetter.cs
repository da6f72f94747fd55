/*
 * Visitor that turns a transfer item into tooltip text. The item's Accept picks the file or folder
 * method, which stores the delegate's result for the Tooltip property to return.
 */
using System;
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Common.GUI
{
	public class TransferTooltipGetter : ITransferItemVisitor
	{
	    Converter<ITransferItem, string> fileTooltipGetter;
        Converter<IFolderTransferItem, string> folderTooltipGetter;
	    /// <summary>
	    /// Holds only the result of the latest visit. One instance is shared by all row updates, so
	    /// read it right after Accept.
	    /// </summary>
	    string tooltip;



        public TransferTooltipGetter(Converter<ITransferItem, string> fileTooltipGetter, Converter<IFolderTransferItem, string> folderTooltipGetter)
        {
            this.fileTooltipGetter = fileTooltipGetter;
            this.folderTooltipGetter = folderTooltipGetter;
        }

        public string Tooltip
        {
            get
            {
                return tooltip;
            }
        }

        public void VisitFileTransferItem(IFileTransferItem item)
        {
            tooltip = fileTooltipGetter(item);
        }

        public void VisitFolderTransferItem(IFolderTransferItem item)
        {
            tooltip = folderTooltipGetter(item);
        }
	}
}
