/*
 * Ribbon strategy for editing an existing item. It works as an allow-list: only ids in visible are
 * shown. Only AttachFile can be enabled, and only when standard attachments are not restricted.
 * Activate disables the Ctrl+P, Ctrl+Shift+V and Ctrl+Enter shortcuts.
 */
using System.Collections.Generic;
using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.Outlook.Main.Config;
using NORSALIO.Outlook.Main.PluginActions;

namespace NORSALIO.Outlook.Main.Form.GUI.Strategies
{
    public class ThruEditInspectorGuiRibbonStrategy : BaseInspectorGuiRibbonStrategy
    {
        private readonly List<string> visible;
        private readonly List<string> enabled;

        public ThruEditInspectorGuiRibbonStrategy(IConfigurationManager config)
        {
            visible = new List<string>();
            visible.Add("SaveAndCloseThru");
            visible.Add("GroupSendThru");
            visible.Add("GroupHelpThru");
            visible.Add("GroupZoom");
            visible.Add("NewThruMessage");
            visible.Add("SaveThruAndCloseMenu");
            visible.Add("GroupEditingThru");

            enabled = new List<string>();
            // When attachments are restricted, this list stays empty and IsEnabled returns false
            // for every id.
            if (!config.RestrictStandardAttachments)
            {
                enabled.Add("AttachFile");
            }

            RegisterAction("NewThruMessage", PluginAction.NEW_THRU_MESSAGE);
            RegisterAction("SaveAndCloseThru", PluginAction.SAVE_THRU_AND_CLOSE);
            // Two ids map to the same save-and-close action, one for the button and one for the
            // menu entry.
            RegisterAction("SaveThruAndCloseMenu", PluginAction.SAVE_THRU_AND_CLOSE);
            RegisterAction("HelpThru", PluginAction.THRU_HELP);
        }

        protected override void Activate(IInspectorGuiManagerControl guiManager)
        {
            KeyStroke printStroke = new KeyStroke("Ctrl+P");
            KeyStroke pasteSpecialStroke = new KeyStroke("Ctrl+Shift+V");
            KeyStroke sendStroke = new KeyStroke("Ctrl+Enter");
            guiManager.DisableShortcuts(CollectionUtils.New.List(printStroke, pasteSpecialStroke, sendStroke));
        }

        public override bool IsVisible(string controlId)
        {
            return visible.Contains(controlId);
        }

        public override bool IsEnabled(string actionId)
        {
            // Any id not added above, including the visible buttons' own ids, reports disabled.
            return enabled.Contains(actionId);
        }
    }
}
