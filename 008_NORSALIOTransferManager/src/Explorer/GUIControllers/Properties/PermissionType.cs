/*
 * Permission kinds split by user or group and by this folder or an upper folder.
 */
namespace NORSALIO.TransferManager.Explorer.GUIControllers.Properties
{
	enum PermissionType { UserThisFolder, UserUpperFolder, GroupThisFolder, GroupUpperFolder }
}
