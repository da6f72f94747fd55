/*
 * Ribbon strategy for an ordinary mail inspector. It works as a deny-list: ids listed in invisible
 * are hidden, ids in disabled are greyed out, and every other control is visible and enabled. Only
 * the reply, reply-all and forward controls resolve to plugin actions.
 */
using System.Collections.Generic;
using NORSALIO.Outlook.Main.Config;
using NORSALIO.Outlook.Main.PluginActions;

namespace NORSALIO.Outlook.Main.Form.GUI.Strategies
{
    public class MailInspectorGuiRibbonStrategy : BaseInspectorGuiRibbonStrategy
    {
        private readonly List<string> invisible;
        private readonly List<string> disabled;

        public MailInspectorGuiRibbonStrategy(IConfigurationManager config)
        {
            invisible = new List<string>();
            invisible.Add("GroupSend");
            invisible.Add("GroupSendThru");
            invisible.Add("GroupHelpThru");
            invisible.Add("GroupIncludeThruMain");
            invisible.Add("GroupIncludeThruInsert");
            invisible.Add("GroupMessageFormatThru");
            invisible.Add("GroupInsertTextThru");
            invisible.Add("GroupInsertSymbolsThru");
            invisible.Add("NewThruMessage");
            invisible.Add("SendThruMenu");
            invisible.Add("SaveThruAndCloseMenu");
            invisible.Add("GroupZoom");
            invisible.Add("GroupEditing");
            invisible.Add("GroupEditingThru");

            disabled = new List<string>();
            disabled.Add("SendThru");
            disabled.Add("SaveAndCloseThru");
            disabled.Add("HelpThru");
            disabled.Add("AttachFilesThruMain");
            disabled.Add("AttachFilesThruInsert");
            // The configuration is read once here, so a later change to
            // RestrictStandardAttachments does not affect an existing instance.
            if (config.RestrictStandardAttachments)
            {
                disabled.Add("AttachFile");
            }

            RegisterAction("ReplyThru", PluginAction.REPLY_THRU);
            RegisterAction("ReplyAllThru", PluginAction.REPLY_ALL_THRU);
            RegisterAction("ForwardThru", PluginAction.FORWARD_THRU);
        }

        public override bool IsVisible(string controlId)
        {
            // List.Contains is an exact, case-sensitive comparison of the id.
            return !invisible.Contains(controlId);
        }

        public override bool IsEnabled(string actionId)
        {
            return !disabled.Contains(actionId);
        }
    }
}
