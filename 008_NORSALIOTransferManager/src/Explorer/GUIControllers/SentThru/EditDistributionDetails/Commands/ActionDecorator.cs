/*
 * Wraps an IUndoableAction as a plain IAction so that running it also records its undo step.
 * Execute calls ExecuteWithUndo and pushes any returned inverse onto the shared CommandStack.
 * Every other member (enabled state, controls, shortcuts, disposal) is passed straight through to
 * the wrapped action, so the wrapper and the wrapped action share that state.
 */
using System.Collections.Generic;
using NORSALIO.Common;
using NORSALIO.Common.GUI;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.SentThru.EditDistributionDetails.Commands
{
    public class ActionDecorator : IAction
    {
        private IUndoableAction action;
        private CommandStack stack;

        public ActionDecorator(IUndoableAction action, CommandStack stack)
        {
            this.action = action;
            this.stack = stack;
        }

        #region IAction Members

        public void Execute()
        {
            IAction undoable = action.ExecuteWithUndo();
            // A null inverse, such as an add that returned an empty list, is not pushed, so an
            // undo never pops an entry that has no action.
            if (undoable != null)
            {
                stack.Push(undoable);
            }
        }

        public bool Enabled
        {
            get { return action.Enabled; }
            set { action.Enabled = value; }
        }

        public void AddControl(IActionControl control)
        {
            action.AddControl(control);
        }

        public void AddControls(IList<IActionControl> controls)
        {
            action.AddControls(controls);
        }

        public void RemoveControl(IActionControl control)
        {
            action.RemoveControl(control);
        }

        public void AddShortcut(KeyStroke shortcut)
        {
            action.AddShortcut(shortcut);
        }

        public bool ShortcutMatch(KeyStroke shortcut)
        {
            return action.ShortcutMatch(shortcut);
        }

        public List<IActionControl> AssociatedControls
        {
            get { return action.AssociatedControls; }
        }

        public List<KeyStroke> AssociatedShortcuts
        {
            get { return action.AssociatedShortcuts; }
        }

        public void Dispose()
        {
            action.Dispose();
        }

        #endregion
    }
}
