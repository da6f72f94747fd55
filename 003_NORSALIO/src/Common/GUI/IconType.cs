namespace NORSALIO.Common.GUI
{
    /// <summary>
    /// The explicit numbers matter, not the declaration order. Keep each value when reordering.
    /// </summary>
    public enum IconType : int
    {
        // ReSharper disable InconsistentNaming
        Application = 32512, Error = 32513, Information = 32516,
        Question = 32514, Warning = 32515,
        WinLogo = 32517, None = 32518
        // ReSharper restore InconsistentNaming
    }
}
