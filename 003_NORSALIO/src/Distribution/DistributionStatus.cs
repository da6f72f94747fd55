/*
 * Names the states a queued distribution passes through. IDistributionQueue.Peek and FindAll
 * select distributions by one of these values.
 */
namespace NORSALIO.Distribution
{
    /// <summary>
    /// Processing state of a queued distribution.
    /// </summary>
    public enum DistributionStatus
    {
        PENDING,
        PROCESSING,
        WAITING,
        CREATING,
        NOT_UPLOADED,
        POSTED,
        ERROR,
        DELETED,
        Open,
        Failed,
        SuccessfullyFinished,
        EQ_processing,
        EQ_error,
        EQ_data_error,
        EQ_completed_with_errors
    }
}
