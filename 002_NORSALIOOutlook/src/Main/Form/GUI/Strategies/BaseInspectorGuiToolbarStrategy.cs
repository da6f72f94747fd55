/*
 * Base for CommandBar toolbar strategies. Subclasses create, activate, deactivate and dispose
 * their buttons. Here every control reports visible and enabled, and no control id maps to an
 * action. Subclasses bind actions by registering button objects with the GUI manager.
 */
using NORSALIO.Outlook.Main.PluginActions;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main.Form.GUI.Strategies
{
    public abstract class BaseInspectorGuiToolbarStrategy : IInspectorGuiStrategy
    {
        #region IInspectorGuiStrategy Members

        public abstract void CreateButtons(CommandBars toolbars, IInspectorGuiManagerControl guiManager);

        public abstract void Activate(CommandBars toolbars, IInspectorGuiManagerControl guiManager);

        public abstract void Deactivate(CommandBars toolbars, IInspectorGuiManagerControl guiManager);

        public abstract void Dispose(Inspector inspector);

        public bool IsVisible(string controlId)
        {
            return true;
        }

        public bool IsEnabled(string actionId)
        {
            return true;
        }

        public NORSALIO.Outlook.Main.PluginActions.PluginAction GetActionType(string actionId)
        {
            return PluginAction.UNSUPPORTED;
        }

        #endregion
    }
}
