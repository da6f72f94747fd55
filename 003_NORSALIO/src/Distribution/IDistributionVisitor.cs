namespace NORSALIO.Distribution
{
    /// <summary>
    /// Separates creation distributions from update distributions.
    /// </summary>
    public interface IDistributionVisitor
    {
        void Visit(DistributionCreate create);
        void Visit(DistributionUpdate update);
    }
}
