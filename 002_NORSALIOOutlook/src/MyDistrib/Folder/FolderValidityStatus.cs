namespace NORSALIO.Outlook.MyDistrib.Folder
{
	/// <summary>
	/// Folder validity status.
	/// </summary>
	public enum FolderValidityStatus
	{
		/// <summary>
		/// Folder is valid.
		/// </summary>
		VALID,
		/// <summary>
		/// Folder does not exist.
		/// </summary>
		NOT_EXISTS,
		/// <summary>
		/// Folder is marked "Contains THRU forms" and contains some other itéms.
		/// </summary>
		CONTAINS_INVALID_ITEMS,
		/// <summary>
		/// Folder is "Deletes Items" type and had been removed on Exchange.
		/// </summary>
		DELETED_ON_EXCHANGE
	}
}
