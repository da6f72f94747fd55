namespace NORSALIO.Common.GUI
{
    /// <summary>
    /// Disposable, so each dialog should be disposed once Display returns.
    /// </summary>
    public interface IConfigurableWarning: System.IDisposable
    {
        /// <summary>
        /// Shows the message (with warning image) about some problems, with two options:
        /// 'Enable' (=true) or 'Ignore' (=false).
        /// </summary>
        /// <param name="initialState">
        /// The initial state of checkbox (default is 'Enable'). 
        /// The checkbox is always visible.
        /// </param>
        /// <returns>
        /// Checkbox value: 
        /// false if user press 'Ignore' (i.e. closed dialog without checking this flag),
        /// true if user press 'Enable' (or just checked the flag).
        /// </returns>
        bool Display(bool initialState);
    }
}
