/*
 * Bundles everything one row update needs: the item, its row, the status rules, the rate counter
 * and the column offset. It also holds the tooltip, computed when the bundle is built.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Common.GUI
{
	internal class TransferViewUpdateArgs
	{
        public TransferViewUpdateArgs(ITransferItem item, IconedListViewItem viewItem, TransferTooltipGetter toolTipGetter, Dictionary<TransferStatus,StatusDisplayRule> displayRules, ITransferRateCounter rateCounter, int startFieldOffset)
        {
            this.item = item;
            this.viewItem = viewItem;
            this.displayRules = displayRules;
            this.rateCounter = rateCounter;
            this.startFieldOffset = startFieldOffset;
            // Runs the shared visitor at construction and copies the result, so later visits by
            // other rows cannot change this tooltip.
            item.Accept(toolTipGetter);
            toolTip = toolTipGetter.Tooltip;	
        }

        private ITransferItem item;
        public ITransferItem Item
        {
            get
            {
                return item;
            }
        }

        IconedListViewItem viewItem;

        public IconedListViewItem View
        {
            get
            {
                return viewItem;
            }
        }

	    private string toolTip;

        public string ToolTip
        {
            get
            {
                return toolTip;
            }
        }
	    Dictionary<TransferStatus, StatusDisplayRule> displayRules;

        public ITransferRateCounter RateCounter
        {
            get
            {
                return rateCounter;
            }
        }
	    ITransferRateCounter rateCounter;

        public Dictionary<TransferStatus, StatusDisplayRule> DisplayRules
        {
            get
            {
                return displayRules;
            }
        }

	    int startFieldOffset;

        /// <summary>
        /// Maps a TransferView column index to the row's sub-item by adding the offset. Example:
        /// offset 2 and NAME (1) give sub-item 3. An index past the row's sub-items throws.
        /// </summary>
        public ListViewItem.ListViewSubItem Field(int field)
        {
            return viewItem.SubItems[field + startFieldOffset];
        }

	}
}
