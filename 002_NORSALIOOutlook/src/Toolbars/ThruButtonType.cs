namespace NORSALIO.Outlook.Toolbars
{
	/// <summary>
	/// Enumerates all the available buttons that may appear on
	/// main email NORSALIO toolbars. 
	/// </summary>
	public enum ThruButtonType
	{
		/// <summary>
		/// Creates new MyDistrib message.
		/// </summary>
		NEW_MESSAGE = 0,
		/// <summary>
		/// Sends the message.
		/// </summary>
		SEND,
		/// <summary>
		/// Saves form and closes the inspector.
		/// </summary>
		SAVE_AND_CLOSE,
		/// <summary>
		/// Shows attachment reception form.
		/// </summary>
		ATTACH,
		/// <summary>
		/// Clears patched standard toolbar actions.
		/// </summary>
		ACTION_NEW,
		/// <summary>
		/// UNUSED: Invokes help.
		/// </summary>
		HELP,
		/// <summary>
		/// Switches preview pane visiblity. Required by form inspector.
		/// </summary>
		PREVIEW_PANE,
		/// <summary>
		/// UNUSED. Invokes reply on THRU email.
		/// </summary>
		REPLY,
		/// <summary>
		/// UNUSED. Invokes reply to all on THRU email.
		/// </summary>
		REPLY_ALL,
		/// <summary>
		/// UNUSED. Invokes forward on THRU email.
		/// </summary>
		FORWARD,
		/// <summary>
		/// Refresh inbox folder.
		/// </summary>
		REFRESH_FOLDER,
		/// <summary>
		/// Expires THRU distribution.
		/// </summary>
		EXPIRE_NOW,
		/// <summary>
		/// Shows explorer window.
		/// </summary>
		SHOW_EXPLORER,
		/// <summary>
		/// Shows distribution logs.
		/// </summary>
		SHOW_TRANSFERS,
		/// <summary>
		/// Invokes standard Outlook forward function.
		/// </summary>
		STANDARD_FORWARD,
		/// <summary>
		/// Invokes redistribution of THRU data.
		/// </summary>
		SEND_THRU
	}
}
