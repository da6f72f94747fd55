/*
 * Declares the callbacks a send handler gets when a task completes, fails or is deleted.
 */
using NORSALIO.Distribution.Queue;
using NORSALIO.Common.Distribution;

namespace NORSALIO.Distribution
{
    public interface IDistributionSendHandler
    {
        void Complete(IDistribution task);
        void Error(IDistribution task);
        void Deleted(IDistribution task);
    }
}
