/*
 * Declares the receiving side for distribution changes. Distributions arrive in batches, as lists
 * to add, remove or update, and failures arrive as error arguments.
 */
using System.Collections.Generic;
using NORSALIO.Distribution;

namespace NORSALIO.TransferManager.Distribution
{
    public interface IDistributionsView<Distribution>
        where Distribution : NORSALIO.Distribution.IDistribution
    {
        void Add(IList<Distribution> distributions);

        void Remove(IList<Distribution> distributions);

        void Update(IList<Distribution> distributions);

        void Error(DistributionErrorArgs<Distribution> errorArgs);
    }
}
