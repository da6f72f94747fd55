/*
 * Lets code that fills a TransferItemBag append items to a plain IList.
 */
using System.Collections;

using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Transfers.Persistence
{
	internal class ListAdapter : TransferItemBag
	{

		private IList list;

		public ListAdapter(IList list)
		{
			this.list = list;
		}

		#region TransferItemBag Members

		public void Add(ITransferItem item)
		{
			list.Add(item);
		}

        #endregion

	}
}
