/*
 * Toolbar strategy for an ordinary mail inspector on CommandBars. CreateButtons always adds the
 * new-message buttons and adds forward, reply and reply-all buttons only when mailUtils allows it
 * for the item. When standard attachments are restricted, Activate hides the standard insert
 * buttons and takes over the insert-file button by registering it for ATTACH_FILES with
 * CaptureOnClick. Expected order: CreateButtons, then Activate/Deactivate possibly several times,
 * then Dispose. Dispose shows the insert buttons again and releases every button object held.
 */
using System.Runtime.InteropServices;
using NORSALIO.Outlook.Main.Config;
using NORSALIO.Outlook.Main.PluginActions;
using NORSALIO.Outlook.Toolbars;
using Microsoft.Office.Core;
using log4net;
using Microsoft.Office.Interop.Outlook;

namespace NORSALIO.Outlook.Main.Form.GUI.Strategies
{
    public class MailInspectorGuiToolbarStrategy : BaseInspectorGuiToolbarStrategy
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(MailInspectorGuiToolbarStrategy));

        private readonly IConfigurationManager config;
        private readonly IMailInspectorUtils mailUtils;
        private readonly IThruToolbarUtils toolbarUtils;

        private NORSALIOMailFormButtons mailFormButtons;
        private NewMessageButtons menuButtons;

        private IOLButton insertFile = null;

        public MailInspectorGuiToolbarStrategy(IConfigurationManager config, IMailInspectorUtils mailUtils, IThruToolbarUtils toolbarUtils)
        {
            this.config = config;
            this.mailUtils = mailUtils;
            this.toolbarUtils = toolbarUtils;
        }

        public override void CreateButtons(CommandBars toolbars, IInspectorGuiManagerControl guiManager)
        {
            menuButtons = toolbarUtils.CreateNORSALIONewMessageButtons(toolbars);
            // Both the Actions and File menu entries are bound to the same action.
            guiManager.RegisterControl(PluginAction.NEW_THRU_MESSAGE, menuButtons.ActionsNew);
            guiManager.RegisterControl(PluginAction.NEW_THRU_MESSAGE, menuButtons.FileNew);

            if (mailUtils.ShouldShowNORSALIOToolbar(guiManager.Item))
            {
                try
                {
                    mailFormButtons = toolbarUtils.CreateNORSALIOMailFormButtons(toolbars);
                    guiManager.RegisterControl(PluginAction.FORWARD_THRU, mailFormButtons.Forward);
                    guiManager.RegisterControl(PluginAction.REPLY_THRU, mailFormButtons.Reply);
                    guiManager.RegisterControl(PluginAction.REPLY_ALL_THRU, mailFormButtons.ReplyAll);
                }
                catch (COMException e)
                {
                    log.Info("Cannot create mail form buttons", e);
                }
            }
        }

        public override void Activate(CommandBars toolbars, IInspectorGuiManagerControl guiManager)
        {
            if (config.RestrictStandardAttachments)
            {
                toolbarUtils.HideStdInsertButtons(toolbars);
                // Releasing first means a repeated Activate does not leave an earlier insert
                // button registered alongside the new one.
                FreeInsertFile(guiManager);
                AttachToInsertFile(guiManager, toolbars);
            }
        }

        public override void Deactivate(CommandBars toolbars, IInspectorGuiManagerControl guiManager)
        {
            FreeInsertFile(guiManager);
        }

        private void AttachToInsertFile(IInspectorGuiManagerControl guiManager, CommandBars toolbars)
        {
            insertFile = toolbarUtils.GetStdInsertButton(toolbars);
            // When the standard button cannot be found, nothing is registered and clicks are not
            // captured.
            if (insertFile != null)
            {
                guiManager.RegisterControl(PluginAction.ATTACH_FILES, insertFile);
                insertFile.CaptureOnClick = true;
            }
        }

        private void FreeInsertFile(IInspectorGuiManagerControl guiManager)
        {
            if (insertFile != null)
            {
                // The control is unregistered before its wrapper is disposed.
                guiManager.UnregisterControl(PluginAction.ATTACH_FILES, insertFile);
                NORSALIO.Common.Utils.Safe.Dispose(insertFile);
            }
        }

        public override void Dispose(Inspector inspector)
        {
            // The standard insert buttons are shown again only under the same setting that made
            // Activate hide them.
            if (config.RestrictStandardAttachments)
            {
                CommandBars commandBars = inspector.CommandBars;
                // The CommandBars COM reference taken from the inspector is wrapped so it is
                // released after use.
                using (NORSALIO.Platform.Com.Object<CommandBars>(commandBars))
                {
                    toolbarUtils.ShowStdInsertButtons(commandBars);
                }
            }
            NORSALIO.Common.Utils.Safe.Dispose(insertFile);
            NORSALIO.Common.Utils.Safe.Dispose(mailFormButtons);
            NORSALIO.Common.Utils.Safe.Dispose(menuButtons);
        }
    }
}
