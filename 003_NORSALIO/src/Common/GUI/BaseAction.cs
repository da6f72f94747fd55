/*
 * Base for actions bound to UI controls and keyboard shortcuts. AddControl wires each control's
 * Action event to Execute, attaches the control and keeps its Enabled state in step with the
 * action's. Execute runs the subclass's ExecuteAction only while the action is enabled and not
 * disposed. Shortcuts form a list without duplicates, and ShortcutMatch tests membership. Dispose
 * runs the DoDispose hook once, detaches every control, and leaves the action inert.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NORSALIO.Common.StringUtils;

namespace NORSALIO.Common.GUI
{
    public abstract class BaseAction : IAction
    {
        protected BaseAction() { }

        protected BaseAction(bool enabled) { this.enabled = enabled; }

        /// <summary>
        /// Both direct calls and control events (through OnActionFired) arrive here; a disabled or
        /// disposed action silently does nothing.
        /// </summary>
        public void Execute()
        {
            if (Enabled && !disposed)
            {
                ExecuteAction();
            }
        }

        protected abstract void ExecuteAction();

        #region IAction Members

        public virtual bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
                // Pushes the new state to every associated control, so buttons and menu items are
                // disabled along with the action.
                UpdateControlsState();
            }
        }

        public List<IActionControl> AssociatedControls
        {
            get { return associatedControls; }
        }

        public List<KeyStroke> AssociatedShortcuts
        {
            get { return shortcuts; }
        }

        #endregion

        private void UpdateControlsState()
        {
            foreach (IActionControl control in associatedControls)
            {
                control.Enabled = enabled;
            }
        }

        public virtual void AddControl(IActionControl control)
        {
            // Order matters: subscribe, register, Attach, then copy the action's state, so a
            // control added while the action is disabled starts disabled.
            control.Action += new EventHandler(OnActionFired);
            associatedControls.Add(control);
            control.Attach();
            control.Enabled = enabled;
        }

        public void AddControls(IList<IActionControl> controls)
        {
            // Iterates over a copy, so the argument may be a list that AddControl itself changes.
            new List<IActionControl>(controls).ForEach(AddControl);
        }

        public void RemoveControl(IActionControl control)
        {
            // Removing a newly built delegate works because delegate equality compares target and
            // method.
            control.Action -= new EventHandler(OnActionFired);
            associatedControls.Remove(control);
            control.Free();
        }

        public void AddShortcut(KeyStroke shortcut)
        {
            // Duplicates are ignored, so each shortcut appears at most once and a single Remove
            // clears it.
            if (!shortcuts.Contains(shortcut))
            {
                shortcuts.Add(shortcut);
            }
        }

        public void RemoveShortcut(KeyStroke shortcut)
        {
            if (shortcuts.Contains(shortcut))
            {
                shortcuts.Remove(shortcut);
            }
        }

        public bool ShortcutMatch(KeyStroke shortcut)
        {
            return shortcuts.Contains(shortcut);
        }

        private void OnActionFired(object sender, EventArgs e) { Execute(); }

        public override string ToString()
        {
            return "Associated Controls: " + Smart.JoinObjects(associatedControls, ", ")
                + "\nShortcuts: " + Smart.JoinObjects(shortcuts, ", ");
        }

        public void Dispose()
        {
            // DoDispose runs only on the first call; later calls repeat the removal loop, which
            // finds no controls left.
            if (!disposed)
            {
                DoDispose();
            }
            // Always takes index 0 instead of using foreach, because RemoveControl shrinks this
            // list inside the loop.
            while (associatedControls.Count > 0)
            {
                IActionControl control = associatedControls[0];
                RemoveControl(control);
            }
            this.disposed = true;
        }

        /// <summary>
        /// Override for subclass cleanup; it runs before the controls are detached.
        /// </summary>
        protected virtual void DoDispose() { }

        private List<IActionControl> associatedControls = new List<IActionControl>();
        private List<KeyStroke> shortcuts = new List<KeyStroke>();
        /// <summary>
        /// Actions start enabled unless the bool constructor says otherwise.
        /// </summary>
        private bool enabled = true;
        private bool disposed = false;
    }
}
