namespace NORSALIO.Distribution.Manager
{
    /// <summary>
    /// Puts new and changed distributions into the queue.
    /// </summary>
    public interface IDistributionManager
    {
        void CreateDistribution(CreateDistributionInfo info);
        void UpdateDistribution(IDistributionInfo info);
    }
}
