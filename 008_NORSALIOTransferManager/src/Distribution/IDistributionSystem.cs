/*
 * Contract with Init and Shutdown lifecycle calls and a list of the currently active
 * distributions.
 */
using System.Collections.Generic;
using NORSALIO.Distribution;

namespace NORSALIO.TransferManager.Distribution
{
	public interface IDistributionSystem
	{
		void Init();
		void Shutdown();

		IList<IDistribution> ActiveDistributions { get; }
	}
}
