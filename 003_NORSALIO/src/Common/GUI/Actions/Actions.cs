/*
 * Keeps actions in the order they were added. EnableActions sets Enabled on all of them.
 * AcceptShortcut turns a key event into a KeyStroke and runs every enabled action matching it,
 * marking the event handled if any ran.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using NORSALIO.Common.Utils;

namespace NORSALIO.Common.GUI.Actions
{
    /// <summary>
    /// A group of actions enabled and disabled together; a shortcut runs every enabled action it
    /// matches.
    /// </summary>
    public class Actions : IActionsContainer
    {
        private List<IAction> actions = new List<IAction>();

        /// <summary>
        /// Returns the action with its own type, so the caller can keep it while adding it.
        /// </summary>
        public ActionType AddAction<ActionType>(ActionType action) where ActionType : IAction
        {
            actions.Add(action);
            return action;
        }

        public SimpleAction AddSimpleAction(NoArgsAction action)
        {
            return AddAction(new SimpleAction(action));
        }

        public virtual void EnableActions(bool enable)
        {
            foreach (IAction action in actions)
            {
                action.Enabled = enable;
            }
        }

        public void AcceptShortcut(KeyEventArgs args)
        {
            KeyStroke shortcut = KeyStroke.FromKeyEventArgs(args);
            // The loop runs over a copy, so an action that adds actions while executing does not
            // disturb it. Every match runs, not only the first.
            foreach (IAction action in actions.ToArray())
            {
                if (action.Enabled && action.ShortcutMatch(shortcut))
                {
                    action.Execute();
                    args.Handled = true;
                }
            }
        }
    }
}
