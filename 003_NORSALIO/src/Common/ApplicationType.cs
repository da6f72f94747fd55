namespace NORSALIO.Common
{
    /// <summary>
    /// Represents the application type: TM or OL
    /// </summary>
    public enum ApplicationType
    {
        /// <summary>
        /// TRANSFER_MANAGER is 0, the value of an unset field.
        /// </summary>
        TRANSFER_MANAGER, OUTLOOK
    }
}
