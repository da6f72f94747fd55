using System.Windows.Forms;
using NORSALIO.Browser;

namespace NORSALIO.Browser
{
    /// <summary>
    /// Interface for handling keyboard shortcuts.
    /// The components which need to be informed about KeyDown event
    /// should implement this interface.
    /// </summary>
    public interface IShortcutListener 
    {
        /// <summary>
        /// Implemented by IBrowserController and IActionsContainer, which both extend this
        /// interface.
        /// </summary>
        void AcceptShortcut(KeyEventArgs args);
    }
}
