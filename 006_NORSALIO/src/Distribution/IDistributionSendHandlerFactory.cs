/*
 * Declares picking the send handler that fits a given distribution.
 */
using NORSALIO.Common.Distribution;
using NORSALIO.Distribution.Queue;

namespace NORSALIO.Distribution
{
    public interface IDistributionSendHandlerFactory
    {
        IDistributionSendHandler Create(IDistribution distribution);
    }
}
