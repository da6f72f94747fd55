using System;

namespace NORSALIO.Distribution
{
    /// <summary>
    /// A distribution kept in the queue: identified by Key, with its processing status and error.
    /// </summary>
    public interface IDistribution
    {
        DistributionKey Key { get; }
        DistributionStatus Status { get; set; }
        Exception Error { get; set; }
        string NotEmptySubject { get; }
        void Accept(IDistributionVisitor visitor);
    }
}
