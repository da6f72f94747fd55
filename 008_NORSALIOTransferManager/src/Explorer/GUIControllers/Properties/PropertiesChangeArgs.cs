namespace NORSALIO.TransferManager.Explorer.GUIControllers.Properties
{
	/// <summary>
	/// The name and description before and after the user's edit; the handler marks the parts it
	/// could not save.
	/// </summary>
	public class PropertiesChangeArgs
	{
		public string OldName;
		public string NewName;
		public string OldDescription;
		public string NewDescription;
		public bool ErrorUpdateName;
		public bool ErrorUpdateDescription;
	}
}
