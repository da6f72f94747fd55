/*
 * Turns each create or update request into a queued command, DistributionCreate or
 * DistributionUpdate, and returns once it is enqueued. The work is left to whatever drains the
 * queue.
 */
using NORSALIO.Distribution.Queue;

namespace NORSALIO.Distribution.Manager
{
    /// <summary>
    /// Veriuos messaging commands excapsulated in a single manager.
    /// </summary>
    public class DistributionManager : IDistributionManager, IDistributionCreator
    {
        private IDistributionQueue queue;

        public DistributionManager(IDistributionQueue queue)
        {
            this.queue = queue;
        }

        #region IDistributionManager Members

        public void CreateDistribution(CreateDistributionInfo info)
        {
            queue.Enqueue(new DistributionCreate(info));
        }

        public void UpdateDistribution(IDistributionInfo info)
        {
            queue.Enqueue(new DistributionUpdate(info));
        }
        #endregion

    }
}
