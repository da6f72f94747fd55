namespace NORSALIO.Distribution.Manager
{
    /// <summary>
    /// Creates a distribution from the data of a new one.
    /// </summary>
    public interface IDistributionCreator
    {
        void CreateDistribution(CreateDistributionInfo info);
    }
}
