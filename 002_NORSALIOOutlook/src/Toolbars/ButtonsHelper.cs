/*
 * Holds the caption, tooltip and numeric id constants shared by the toolbar and menu builders,
 * plus the helper that prepares a newly added IOLButton for a ThruButtonType. The builders pass
 * the numeric ids to MenuBarItem, CopyMenu, CopyPopup and CopyControl to pick existing Office
 * controls. ButtonsHelper takes its text from ThruButtons and its images from the IResourceManager
 * it was built with. That means a single instance can be passed to every builder that takes an
 * IButtonsHelper.
 */
using System.Windows.Forms;
using Microsoft.Office.Core;
using NORSALIO.Common;
using NORSALIO.Outlook.Main;
using System.Drawing;
using NORSALIO.Platform;

namespace NORSALIO.Outlook.Toolbars
{
    public class ButtonConsts
    {
        public static readonly string NORSALIO_TAG = "NORSALIO";

        /// <summary>
        /// In the menu captions the character after "&amp;" becomes the keyboard access key; the
        /// TOOLBAR_ variants carry the same text without the ampersand.
        /// </summary>
        public static readonly string NEWMESSAGE_CAPTION = "T&HRU Message";
        public static readonly string SEND_CAPTION = "Send THR&U";
        public static readonly string TOOLBAR_SEND_CAPTION = "Send THRU";
        public static readonly string REPLY_CAPTION = "Reply THRU";
        public static readonly string REPLYALL_CAPTION = "Reply to All THRU";
        public static readonly string FWD_CAPTION = "Forward THRU";
        public static readonly string FTHFILE_CAPTION = "T&HRU File...";
        public static readonly string ACTIONNEW_CAPTION = "New T&HRU Message";
        public static readonly string SAVE_AND_CLOSE_CAPTION = "Save THR&U and Close";
        public static readonly string TOOLBAR_SAVE_AND_CLOSE_CAPTION = "Save THRU and Close";
        public static readonly string REFRESH_FOLDER_CAPTION = string.Empty;
        public static readonly string EXPIRE_NOW_CAPTION = string.Empty;

        public static readonly string PREVIEW_PANE_CAPTION = "&Distribution Preview Pane";
        public static readonly string NORSALIO_HELP_CAPTION = "Thru. Outlook Help";
        public static readonly string NORSALIO_EXPLORER_CAPTION = "THRU Explorer";
        public static readonly string NORSALIO_TRANSFERS_CAPTION = "THRU Transfers";

        /// <summary>
        /// Tooltips pair with the captions above by name, and several share their text:
        /// NEWMESSAGE_TIP, SEND_TIP and ACTIONNEW_TIP are identical.
        /// </summary>
        public static readonly string NEWMESSAGE_TIP = "New Mail Message with File(s) THRU";
        public static readonly string SEND_TIP = "New Mail Message with File(s) THRU";
        public static readonly string REPLY_TIP = "Reply with Files(s) THRU";
        public static readonly string REPLYALL_TIP = "Reply to All with Files(s) THRU";
        public static readonly string FWD_TIP = "Forward with Files(s) THRU";
        public static readonly string FTHFILE_TIP = "Attach THRU File(s) and Folder(s)";
        public static readonly string ACTIONNEW_TIP = "New Mail Message with File(s) THRU";
        public static readonly string SAVE_AND_CLOSE_TIP = "Post Modifications to the THRU Server";
        public static readonly string REFRESH_FOLDER_TIP = "Refresh Sent THRU List From Server";
        public static readonly string EXPIRE_NOW_TIP = "Expire Selected Attachments";
        public static readonly string PREVIEW_PANE_TIP = "Show/Hide Distribution Preview Pane";
        public static readonly string NORSALIO_HELP_TIP = "Thru. Outlook Help";
        public static readonly string NORSALIO_EXPLORER_TIP = "Run THRU Explorer";
        public static readonly string NORSALIO_TRANSFERS_TIP = "View active uploads and downloads";

        /// <summary>
        /// Ids of existing Office controls; ThruStandardToolbarBuilder copies STANDARD_SIGNATURE as
        /// a popup and STANDARD_FONT_SIZE as a plain control.
        /// </summary>
        public static readonly int STANDARD_FORWARD = 356;
        public static readonly int STANDARD_FONT_SIZE = 5571;
        public static readonly int STANDARD_SIGNATURE = 5608;

        /// <summary>
        /// Menu and control ids looked up by the builders; MENU_ACTIONS and ACTIONS_POPUP below
        /// hold the same value 30131, so either name selects the same menu.
        /// </summary>
        public static readonly int FILE_SAVE_AS = 748;
        public static readonly int ACTIONS_CREATE_RULE = 721;
        public static readonly int MENU_FILE = 30002;
        public static readonly int MENU_INSERT = 30005;
        public static readonly int MENU_FORMAT = 30006;
        public static readonly int MENU_TOOLS = 30007;
        public static readonly int MENU_ACTIONS = 30131;
        public static readonly int HELP_ABOUT = 927;
        public static readonly int MARK_ALL_AS_READ = 1906;
        public static readonly int INSERT_FILE = 1079;
        public static readonly int TOOLS_SPELLING = 2;
        public static readonly int FORMAT_RTF = 5565;

        public static readonly int FILE_NEW_POPUP = 30037;
        public static readonly int VIEW_POPUP = 30004;
        public static readonly int EDIT_POPUP = 30003;
        public static readonly int ACTIONS_POPUP = 30131;
        public static readonly int HELP_POPUP = 30010;
    }

    /// <summary>
    /// ThruNewMessageButtonBuilder creates the raw button and passes it here, so all text and image
    /// setup for a button type lives in one place.
    /// </summary>
    public class ButtonsHelper : IButtonsHelper
    {
        private IResourceManager resources;

        public ButtonsHelper(IResourceManager resources)
        {
            this.resources = resources;
        }

        /// <summary>
        /// Caption and tooltip come from ThruButtons for the given type, and icon and mask come
        /// from the resource manager; CaptureOnClick is set to true on every button passed in,
        /// whatever its type.
        /// </summary>
        public void InitButton(IOLButton button, ThruButtonType buttonType)
        {
            button.Caption = ThruButtons.Caption(buttonType);
            button.Tooltip = ThruButtons.Tip(buttonType);
            Image icon = resources.GetIconForButton(buttonType);
            // A null image from the resource manager is skipped rather than assigned, so a type
            // with no icon or mask leaves whatever image the button already had.
            if (icon != null) button.Icon = icon;
            Image mask = resources.GetMaskForButton(buttonType);
            if (mask != null) button.Mask = mask;
            button.CaptureOnClick = true;
        }
    }
}
