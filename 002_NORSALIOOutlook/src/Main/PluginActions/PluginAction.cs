/*
 * Command ids that RegisterAction, RegisterControl and GetActionType use to tie GUI controls to
 * actions, covering send, attach, reply, forward, folder and pane commands plus UNSUPPORTED.
 */
namespace NORSALIO.Outlook.Main.PluginActions
{
    public enum PluginAction
    {
        SEND_THRU,
        ATTACH_FILES,
        NEW_THRU_MESSAGE,
        CHANGE_EXP_DATE,
        THRU_HELP,
        SAVE_THRU_AND_CLOSE,
        REPLY_THRU,
        REPLY_ALL_THRU,        
        FORWARD_THRU,
        VIEW_SOURCE,
        SHOW_EXPLORER,
        SHOW_TRANSFERS,
        REFRESH_FOLDER,
        SWITCH_PREVIEW_PANE,
        EXPIRE_NOW,
        STANDARD_FORWARD,
        UNSUPPORTED
    }
}
