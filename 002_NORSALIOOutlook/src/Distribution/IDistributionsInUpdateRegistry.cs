/*
 * Tracks distributions by DistributionKey: UpdateStarted and UpdateFinished bracket an update,
 * IsUpdating answers for one key, and two events take the key as their argument.
 */
using NORSALIO.Distribution;

namespace NORSALIO.Outlook.Distribution
{
    public interface IDistributionsInUpdateRegistry
    {
        bool IsUpdating(DistributionKey key);
        void UpdateStarted(DistributionKey key);
        void UpdateFinished(DistributionKey key);

        event System.Action<DistributionKey> StartUpdating;
        event System.Action<DistributionKey> UpdateComplete;
    }
}
