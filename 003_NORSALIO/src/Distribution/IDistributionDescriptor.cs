namespace NORSALIO.Distribution
{
    /// <summary>
    /// The part of a DistributionKey that tells one distribution of a server from another.
    /// </summary>
    public interface IDistributionDescriptor
    {
    }
}
