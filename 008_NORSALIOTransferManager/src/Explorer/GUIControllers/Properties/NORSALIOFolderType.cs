namespace NORSALIO.TransferManager.Explorer.GUIControllers.Properties
{
	/// <summary>
	/// Values of a server folder's FolderType.
	/// </summary>
	public static class NORSALIOFolderType
	{
		public const int Regular = 0;
		public const int Root = 1;
		public const int Home = 2;
		public const int MyDocuments = 3;
		public const int MyDropBox = 4;
		public const int Common = 5;
		public const int UsersHome = 6;
	}
}
