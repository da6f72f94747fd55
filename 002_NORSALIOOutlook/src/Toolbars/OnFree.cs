namespace NORSALIO.Outlook.Toolbars
{
	/// <summary>
	/// Encapsulates plugin behavior when NORSALIO buttons on the toolbar
	/// can no longer be managed by the plugin 
	/// (i.e. theu are removed or customization function is invoked).
	/// </summary>
	public enum OnFree
	{
		/// <summary>
		/// Make all the buttons disabled.
		/// </summary>
		Disable,
		/// <summary>
		/// Make all the buttons invisible.
		/// </summary>
		Hide, 
		/// <summary>
		/// Do nothing.
		/// </summary>
		Nothing
	}
}
