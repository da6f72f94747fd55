namespace NORSALIO.Browser
{
    /// <summary>
    /// The area of browser which currently has the focus.
    /// </summary>
    public enum FocusedArea
    {
        /// <summary>
        /// OTHER stands for focus that is in neither pane.
        /// </summary>
        FOLDERS_PANE,
        FILES_PANE,
        OTHER
    }
}
