/*
 * Toolbar strategy for inspectors showing the shadow toolbar. CreateButtons shows it and registers
 * each created button for the action matching its button type. While active, toolbar customisation
 * is turned off and Ctrl+Enter is disabled; Deactivate turns customisation back on. Dispose hands
 * the toolbar over for disposal.
 */
using NORSALIO.Outlook.Main.PluginActions;
using NORSALIO.Outlook.Toolbars;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main.Form.GUI.Strategies
{
    public class ThruInspectorGuiToolbarStrategy : BaseInspectorGuiToolbarStrategy
    {
        private readonly IShadowToolbar shadowToolbars;

        public ThruInspectorGuiToolbarStrategy(IShadowToolbar toolbars)
        {
            shadowToolbars = toolbars;
        }

        public override void CreateButtons(CommandBars toolbars, IInspectorGuiManagerControl guiManager)
        {
            shadowToolbars.Show(toolbars);

            // CreatedButtons is read after Show. It groups the buttons by type, and every button
            // of one type is bound to that type's action.
            System.Collections.Generic.Dictionary<ThruButtonType, System.Collections.Generic.List<IOLButton>> createdButtons = shadowToolbars.CreatedButtons;
            foreach (ThruButtonType buttonType in createdButtons.Keys)
            {
                PluginAction actionType = ThruButtons.ActionType(buttonType);
                createdButtons[buttonType].ForEach(delegate(IOLButton button) { guiManager.RegisterControl(actionType, button); });
            }
        }

        public override void Activate(CommandBars toolbars, IInspectorGuiManagerControl guiManager)
        {
            guiManager.AllowToolbarsCustomization = false;
            NORSALIO.Common.KeyStroke sendStroke = new NORSALIO.Common.KeyStroke("Ctrl+Enter");
            // Only the send shortcut is blocked here; Deactivate does not re-enable it.
            guiManager.DisableShortcuts(NORSALIO.Common.CollectionUtils.New.List(sendStroke));
        }

        public override void Deactivate(CommandBars toolbars, IInspectorGuiManagerControl guiManager)
        {
            guiManager.AllowToolbarsCustomization = true;
        }

        public override void Dispose(Inspector inspector)
        {
            shadowToolbars.Dispose();
        }
    }
}
