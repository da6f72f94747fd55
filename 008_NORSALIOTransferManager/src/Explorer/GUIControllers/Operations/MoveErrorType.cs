
/*
 * Kinds of failure a move operation is classified into.
 */
namespace NORSALIO.TransferManager.Explorer.GUIControllers.Operations
{
	public enum MoveErrorType
	{
		SOURCE_ACCESS_DENIED, DESTINATION_ACCESS_DENIED,
		USER_NOT_LOGGED_IN, WEB_SERVICES_ERROR, UNKNOWN_ERROR
	}
}
