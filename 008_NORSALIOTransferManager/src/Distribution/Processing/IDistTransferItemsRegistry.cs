/*
 * Two-way lookup between a distribution being created and its transfer items: from a distribution
 * to its item list, and from one item back to its distribution.
 */
using System.Collections.Generic;
using NORSALIO.Distribution;
using NORSALIO.TransferManager.Transfers.Common.Items;

namespace NORSALIO.TransferManager.Distribution.Processing
{
	public interface IDistTransferItemsRegistry
	{
		List<ITransferItem> GetItemsForDistribution(DistributionCreate distrib);
		DistributionCreate GetDistributionForItem(ITransferItem item);
	}
}
