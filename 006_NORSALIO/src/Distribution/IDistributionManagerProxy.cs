/*
 * Declares creating a distribution for a new key and updating an existing one.
 */
using NORSALIO.Common.Distribution;

namespace NORSALIO.Distribution
{
    public interface IDistributionManagerProxy
    {
        void CreateDistribution(NewDistributionKey key, CreateDistributionInfo creationInfo);
        void UpdateDistribution(IDistributionInfo info);
    }
}
