namespace NORSALIO.Outlook.MyDistrib.PreviewPane
{
	/// <summary>
	/// Represents indexes of icons used to mark distribution recipients.
	/// </summary>
	public enum RecipientMarkIcons
	{
		/// <summary>
		/// Common icon with no overlays.
		/// </summary>
		COMMON_RECIPIENT = -1,
		/// <summary>
		/// Icon for collected recipient.
		/// </summary>
		COLLECTED_RECIPIENT = 0, 
		/// <summary>
		/// Icon for uncollected recipient.
		/// </summary>
		UNCOLLECTED_RECIPIENT = 1
	}
}
