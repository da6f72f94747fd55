namespace NORSALIO.WS.SSL
{
    /// <summary>
    /// Summary description for ISslErrorDialogFactory.
    /// </summary>
    public interface ISslErrorDialogFactory
    {
        /// <summary>
        /// Each call yields a dialog instance for one certificate problem.
        /// </summary>
        ISslErrorDialog CreateDialog();
    }
}
