/*
 * Reasons a rename can fail, from a non-unique or illegal name to permission and login problems.
 */
using NORSALIO.Common;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Operations
{
	public enum RenameFailReason
	{
		NAME_IS_NOT_UNIQUE, USER_NOT_LOGGED_IN, BAD_PERMISSIONS, ITEM_DELETED,
		CANNOT_RENAME, ILLEGAL_NAME, UNKNOWN_ERROR
	}
}
