/*
 * Ribbon strategy for composing a new message. Visibility works as an allow-list, and enablement
 * follows the same rule as the edit strategy: only AttachFile, and only when attachments are not
 * restricted. Compared with the edit strategy, it shows send, include, format and insert groups
 * plus move and delete, and it leaves Ctrl+Shift+V working.
 */
using System.Collections.Generic;
using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.Outlook.Main.Config;
using NORSALIO.Outlook.Main.PluginActions;

namespace NORSALIO.Outlook.Main.Form.GUI.Strategies
{
    public class ThruNewInspectorGuiRibbonStrategy : BaseInspectorGuiRibbonStrategy
    {
        private readonly List<string> visible;
        private readonly List<string> enabled;

        public ThruNewInspectorGuiRibbonStrategy(IConfigurationManager config)
        {
            visible = new List<string>();
            visible.Add("SendThru");
            visible.Add("GroupSendThru");
            visible.Add("GroupHelpThru");
            visible.Add("GroupIncludeThruMain");
            visible.Add("GroupIncludeThruInsert");
            visible.Add("GroupMessageFormatThru");
            visible.Add("GroupInsertTextThru");
            visible.Add("GroupInsertSymbolsThru");
            visible.Add("GroupBasicText");
            visible.Add("NewThruMessage");
            visible.Add("SendThruMenu");
            visible.Add("MoveToFolderFileMenu");
            visible.Add("Delete");

            enabled = new List<string>();
            // With restricted attachments the list is empty, so every control reports disabled.
            if (!config.RestrictStandardAttachments)
            {
                enabled.Add("AttachFile");
            }

            // Action mapping is independent of visibility: GetActionType resolves a registered id
            // whether or not IsVisible would show it. Send has two ids (button and menu), and so
            // does attach files (main and insert tab).
            RegisterAction("NewThruMessage", PluginAction.NEW_THRU_MESSAGE);
            RegisterAction("SendThru", PluginAction.SEND_THRU);
            RegisterAction("SendThruMenu", PluginAction.SEND_THRU);
            RegisterAction("HelpThru", PluginAction.THRU_HELP);
            RegisterAction("AttachFilesThruMain", PluginAction.ATTACH_FILES);
            RegisterAction("AttachFilesThruInsert", PluginAction.ATTACH_FILES);
        }

        protected override void Activate(IInspectorGuiManagerControl guiManager)
        {
            KeyStroke printStroke = new KeyStroke("Ctrl+P");
            KeyStroke sendStroke = new KeyStroke("Ctrl+Enter");
            // Only print and send shortcuts are disabled; the paste-special shortcut stays
            // available in this mode.
            guiManager.DisableShortcuts(CollectionUtils.New.List(printStroke, sendStroke));
        }

        public override bool IsVisible(string controlId)
        {
            return visible.Contains(controlId);
        }

        public override bool IsEnabled(string actionId)
        {
            // Exact, case-sensitive match; any id not listed reports disabled.
            return enabled.Contains(actionId);
        }
    }
}
