using System.Windows.Forms;
using NORSALIO.Browser;

namespace NORSALIO.Common.GUI.Actions
{
    /// <summary>
    /// Interface for management and packaging actions.
    /// </summary>
    public interface IActionsContainer : IShortcutListener
    {
        /// <summary>
        /// A single switch that enables or disables every contained action.
        /// </summary>
        void EnableActions(bool enable);
    }
}
