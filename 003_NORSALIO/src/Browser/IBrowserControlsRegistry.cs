using System.Collections.Generic;
using NORSALIO.Common.GUI;
using NORSALIO.Common.GUI.Actions;
namespace NORSALIO.Browser
{
    /// <summary>
    /// This interface resignes in distibuting controls between actions
    /// (shortcuts and enabled/disabled state).
    /// </summary>
    public interface IBrowserControlsRegistry {
        /// <summary>
        /// Searches for a set of controls which are used to invoke a specified action
        /// (like 'DownloadSelection', 'UpdateView' etc.).
        /// Returns emply set if nothing found.
        /// </summary>
        IList<IActionControl> GetControlsForAction(BrowserActions action);

        /// <summary>
        /// Sets which action the given control resignes to perform.
        /// </summary>
        void ClassifyControl(BrowserActions action, IActionControl control);
    }
}
