using System;
using System.Collections.Generic;

namespace NORSALIO.Common.GUI
{
    /// <summary>
    /// Interface for mapping between controls and shortcuts for actions.
    /// Contains list of associated controls and shortcuts, the state which manages
    /// how the action should be displayed (enabled/disabled state, visibility),
    /// and delegates the actual performing of action.
    /// The actual performing of action depends on the receiver 
    /// with which this instanse is parameterized (i.e. 'Browser', 'IFocusedView', 'SelectionProvider' etc.). 
    /// It may be single receiver or chain of receivers,
    /// i.e. it's are details of special action handler.
    /// </summary>
    public interface IAction : IDisposable
    {
        /// <summary>
        /// Disposable, so whoever creates an action disposes it once its controls are gone.
        /// </summary>
        void Execute();
        bool Enabled { get; set; }

        /// <summary>
        /// Controls and shortcuts both bind to this action. AssociatedControls and
        /// AssociatedShortcuts expose them as lists.
        /// </summary>
        void AddControl(IActionControl control);
        void AddControls(IList<IActionControl> controls);
        void RemoveControl (IActionControl control);
        void AddShortcut (KeyStroke shortcut);
        /// <summary>
        /// Tests a KeyStroke directly instead of searching AssociatedShortcuts.
        /// </summary>
        bool ShortcutMatch (KeyStroke shortcut);
        List<IActionControl> AssociatedControls { get; }
        List<KeyStroke> AssociatedShortcuts { get; }
    }
}
