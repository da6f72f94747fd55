/*
 * Decorator that keeps another IAction enabled. The constructor turns the inner action on, Enabled
 * always reads true, and any write just sets true on the inner action again. Execution, controls,
 * shortcuts and disposal are all forwarded to the wrapped action, so this wrapper has no state of
 * its own.
 */
using System.Collections.Generic;
using System.Collections;

namespace NORSALIO.Common.GUI.Actions
{
    public class AlwaysEnabledAction : IAction
    {
        private IAction innerAction;

        public AlwaysEnabledAction(IAction innerAction)
        {
            this.innerAction = innerAction;
            // Enables the inner action at construction, so controls already attached to it become
            // enabled right away.
            innerAction.Enabled = true;
        }

        #region IAction Members

        public void Execute()
        {
            innerAction.Execute();
        }

        public List<IActionControl> AssociatedControls
        {
            get { return innerAction.AssociatedControls; }
        }

        public List<KeyStroke> AssociatedShortcuts
        {
            get { return innerAction.AssociatedShortcuts; }
        }

        public bool Enabled
        {
            get
            {
                return true;
            }
            // The assigned value is ignored; writing anything re-sets true on the inner action,
            // which undoes a disable made on the inner action directly.
            set
            {
                innerAction.Enabled = true;
            }
        }

        public void AddControl(IActionControl control){ innerAction.AddControl(control); }

        public void AddControls(IList<IActionControl> controls){ innerAction.AddControls(controls); }

        public void RemoveControl(IActionControl control) { innerAction.RemoveControl(control); }

        public void AddShortcut(KeyStroke shortcut){ innerAction.AddShortcut(shortcut); }

        public bool ShortcutMatch(KeyStroke shortcut){ return innerAction.ShortcutMatch(shortcut); }

        public void Dispose() { innerAction.Dispose(); }

        #endregion
    }
}
