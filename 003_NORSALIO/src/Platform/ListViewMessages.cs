namespace NORSALIO.Platform
{
    /// <summary>
    /// List-view window messages.
    /// </summary>
    public enum ListViewMessages
    {
        LVM_SETITEMPOSITION = 0x1000 + 15
    }
}
