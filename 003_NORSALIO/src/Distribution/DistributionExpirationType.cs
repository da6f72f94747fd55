namespace NORSALIO.Distribution
{
    /// <summary>
    /// How a distribution expired; DistributionInfo maps the server's IsExpired flag false to 0
    /// and true to 1.
    /// </summary>
    public enum DistributionExpirationType
    {
        NOT_EXPIRED = 0,
        EXPIRED_THROUGH_SERVER = 1,
        EXPIRED_THROUGH_CLIENT = 2
    }
}
