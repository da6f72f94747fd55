/*
 * Edits an existing distribution and raises CloseWithoutChanges when closed unchanged.
 */
using NORSALIO.Common.Utils;

namespace NORSALIO.Distribution
{
	public interface IDistributionEditor
	{
		void EditDistribution(IDistributionInfo info);
		event NoArgsAction CloseWithoutChanges;
	}
}
