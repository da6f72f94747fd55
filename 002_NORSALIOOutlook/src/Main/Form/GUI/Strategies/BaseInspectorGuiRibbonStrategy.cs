/*
 * Base for ribbon-based inspector strategies. Subclasses answer visibility and enablement by
 * control id and register control-id-to-action mappings. The CommandBars-oriented CreateButtons
 * and Dispose do nothing here. The public Activate and Deactivate drop the toolbars argument and
 * forward to protected virtual hooks, which default to no-ops.
 */
using System.Collections.Generic;
using NORSALIO.Outlook.Main.PluginActions;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main.Form.GUI.Strategies
{
    public abstract class BaseInspectorGuiRibbonStrategy : IInspectorGuiStrategy
    {
        private readonly Dictionary<string, PluginAction> actionMapping = new Dictionary<string, PluginAction>();

        #region IInspectorGuiStrategy Members

        public abstract bool IsVisible(string controlId);

        public abstract bool IsEnabled(string actionId);

        public void CreateButtons(CommandBars toolbars, IInspectorGuiManagerControl guiManager)
        {
        }

        public void Activate(CommandBars toolbars, IInspectorGuiManagerControl guiManager)
        {
            Activate(guiManager);
        }

        protected virtual void Activate(IInspectorGuiManagerControl guiManager)
        {
        }

        public void Deactivate(CommandBars toolbars, IInspectorGuiManagerControl guiManager)
        {
            Deactivate(guiManager);
        }

        protected virtual void Deactivate(IInspectorGuiManagerControl guiManager)
        {
        }

        protected void RegisterAction(string actionId, PluginAction actionType)
        {
            // Dictionary.Add throws if the same control id is registered twice; several ids may
            // map to one action.
            actionMapping.Add(actionId, actionType);
        }

        public PluginAction GetActionType(string actionId)
        {
            if (actionMapping.ContainsKey(actionId))
            {
                return actionMapping[actionId];
            }
            // Ids that were never registered resolve to UNSUPPORTED rather than throwing.
            return PluginAction.UNSUPPORTED;
        }

        public void Dispose(Inspector inspector)
        {
        }

        #endregion
    }
}
