namespace NORSALIO.Common.Remoting
{
    /// <summary>
    /// The programs of the suite that open a remoting channel.
    /// </summary>
    public enum ApplicationId
    {
        NORSALIOOutlookAddIn,
        TransferManager
    }
}
