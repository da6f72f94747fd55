/*
 * Gives the server's system folders their FolderType numbers: home and common reuse
 * NORSALIOFolderType values, and the other four take 7 to 10, past that class's highest value, 6.
 */
using NORSALIO.TransferManager.Explorer.GUIControllers.Properties;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Operations
{
	/// <summary>
	/// FolderType values of the server's system folders.
	/// </summary>
	public static class THRUFolders
	{
		public const int HOME_FOLDER = NORSALIOFolderType.Home;
		public const int COMMON_FOLDER = NORSALIOFolderType.Common;
		public const int OUTBOX_FOLDER = 7;
		public const int SENTITEMS_FOLDER = 8;
		public const int TRASH = 9;
		public const int MAILBOX = 10;
	}
}
