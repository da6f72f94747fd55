namespace NORSALIO.Distribution.Processing
{
    /// <summary>
    /// Told of each processed distribution; the bool results say whether the call was handled.
    /// </summary>
    public interface IDistributionListener
    {
        bool DistributionCreated(DistributionCreate create);
        bool DistributionUpdated(DistributionUpdate update);
        void DistributionError(IDistribution distribution);
        bool DistributionDeleted(IDistribution distribution);
    }
}
