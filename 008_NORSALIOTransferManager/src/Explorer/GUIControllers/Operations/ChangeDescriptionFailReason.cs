/*
 * Reasons a change of an item's description can fail.
 */
using NORSALIO.Common;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Operations
{
	public enum ChangeDescriptionFailReason
	{
		USER_NOT_LOGGED_IN,
		BAD_PERMISSIONS,
		ITEM_DELETED,
		UNKNOWN_ERROR
	}
}
