/*
 * Maps a THRU button type to its caption, its tooltip and the plugin action its click triggers,
 * using three parallel switches. A type missing from a switch gets an empty string, or UNSUPPORTED
 * as its action. STANDARD_FORWARD therefore has an action but an empty caption and tip. A new
 * button type must be added to each switch that should know it, or it silently falls to these
 * defaults.
 */
using NORSALIO.Outlook.Main.PluginActions;

namespace NORSALIO.Outlook.Toolbars
{
	/// <summary>
	/// Caption, tooltip and plugin action of each THRU button type. The explorer's Send THRU button
	/// starts a new THRU message; types without a caption of their own get an empty one.
	/// </summary>
	public static class ThruButtons
	{
		public static string Caption(ThruButtonType type)
		{
			switch (type)
			{
				case ThruButtonType.NEW_MESSAGE: return ButtonConsts.NEWMESSAGE_CAPTION;
				case ThruButtonType.SEND: return ButtonConsts.SEND_CAPTION;
				// SEND_THRU takes the toolbar's caption rather than SEND's, yet it shares SEND's
				// tooltip below.
				case ThruButtonType.SEND_THRU: return ButtonConsts.TOOLBAR_SEND_CAPTION;
				case ThruButtonType.SAVE_AND_CLOSE: return ButtonConsts.SAVE_AND_CLOSE_CAPTION;
				case ThruButtonType.ATTACH: return ButtonConsts.FTHFILE_CAPTION;
				case ThruButtonType.ACTION_NEW: return ButtonConsts.ACTIONNEW_CAPTION;
				case ThruButtonType.HELP: return ButtonConsts.NORSALIO_HELP_CAPTION;
				case ThruButtonType.PREVIEW_PANE: return ButtonConsts.PREVIEW_PANE_CAPTION;
				case ThruButtonType.REPLY: return ButtonConsts.REPLY_CAPTION;
				case ThruButtonType.REPLY_ALL: return ButtonConsts.REPLYALL_CAPTION;
				case ThruButtonType.FORWARD: return ButtonConsts.FWD_CAPTION;
				case ThruButtonType.REFRESH_FOLDER: return ButtonConsts.REFRESH_FOLDER_CAPTION;
				case ThruButtonType.EXPIRE_NOW: return ButtonConsts.EXPIRE_NOW_CAPTION;
				case ThruButtonType.SHOW_EXPLORER: return ButtonConsts.NORSALIO_EXPLORER_CAPTION;
				case ThruButtonType.SHOW_TRANSFERS: return ButtonConsts.NORSALIO_TRANSFERS_CAPTION;
				// Unlisted types, STANDARD_FORWARD among them, show an empty caption.
				default: return string.Empty;
			}
		}

		public static string Tip(ThruButtonType type)
		{
			switch (type)
			{
				case ThruButtonType.NEW_MESSAGE: return ButtonConsts.NEWMESSAGE_TIP;
				case ThruButtonType.SEND: return ButtonConsts.SEND_TIP;
				// The same tip as SEND, although the action differs: SEND sends, while SEND_THRU
				// opens a new THRU message.
				case ThruButtonType.SEND_THRU: return ButtonConsts.SEND_TIP;
				case ThruButtonType.SAVE_AND_CLOSE: return ButtonConsts.SAVE_AND_CLOSE_TIP;
				case ThruButtonType.ATTACH: return ButtonConsts.FTHFILE_TIP;
				case ThruButtonType.ACTION_NEW: return ButtonConsts.ACTIONNEW_TIP;
				case ThruButtonType.HELP: return ButtonConsts.NORSALIO_HELP_TIP;
				case ThruButtonType.PREVIEW_PANE: return ButtonConsts.PREVIEW_PANE_TIP;
				case ThruButtonType.REPLY: return ButtonConsts.REPLY_TIP;
				case ThruButtonType.REPLY_ALL: return ButtonConsts.REPLYALL_TIP;
				case ThruButtonType.FORWARD: return ButtonConsts.FWD_TIP;
				case ThruButtonType.REFRESH_FOLDER: return ButtonConsts.REFRESH_FOLDER_TIP;
				case ThruButtonType.EXPIRE_NOW: return ButtonConsts.EXPIRE_NOW_TIP;
				case ThruButtonType.SHOW_EXPLORER: return ButtonConsts.NORSALIO_EXPLORER_TIP;
				case ThruButtonType.SHOW_TRANSFERS: return ButtonConsts.NORSALIO_TRANSFERS_TIP;
				default: return string.Empty;
			}
		}

		public static PluginAction ActionType(ThruButtonType type)
		{
			switch (type)
			{
				// Three entry points start the same action: the File > New entry, the Actions
				// entry and the explorer's Send THRU button.
				case ThruButtonType.NEW_MESSAGE: return PluginAction.NEW_THRU_MESSAGE;
				case ThruButtonType.ACTION_NEW: return PluginAction.NEW_THRU_MESSAGE;
				case ThruButtonType.SEND_THRU: return PluginAction.NEW_THRU_MESSAGE;
				case ThruButtonType.SEND: return PluginAction.SEND_THRU;
				case ThruButtonType.SAVE_AND_CLOSE: return PluginAction.SAVE_THRU_AND_CLOSE;
				case ThruButtonType.ATTACH: return PluginAction.ATTACH_FILES;
				case ThruButtonType.HELP: return PluginAction.THRU_HELP;
				case ThruButtonType.PREVIEW_PANE: return PluginAction.SWITCH_PREVIEW_PANE;
				case ThruButtonType.REPLY: return PluginAction.REPLY_THRU;
				case ThruButtonType.REPLY_ALL: return PluginAction.REPLY_ALL_THRU;
				case ThruButtonType.FORWARD: return PluginAction.FORWARD_THRU;
				case ThruButtonType.REFRESH_FOLDER: return PluginAction.REFRESH_FOLDER;
				case ThruButtonType.EXPIRE_NOW: return PluginAction.EXPIRE_NOW;
				case ThruButtonType.SHOW_EXPLORER: return PluginAction.SHOW_EXPLORER;
				case ThruButtonType.SHOW_TRANSFERS: return PluginAction.SHOW_TRANSFERS;
				// The only type handled here but not in Caption or Tip. It is the standard Forward
				// button the add-in watches, not a button it labels.
				case ThruButtonType.STANDARD_FORWARD: return PluginAction.STANDARD_FORWARD;
				// Any type not listed maps to UNSUPPORTED rather than throwing.
				default: return PluginAction.UNSUPPORTED;
			}
		}
	}
}
