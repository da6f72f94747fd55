/*
 * Classifies a permission row for display. It tells whether the row names a user or a group and
 * whether it was set on the loaded folder itself or comes from a folder above. It also picks the
 * name to show from the loader's cached users and groups.
 */
using NORSALIO.Browser.Model.THRU;
using NORSALIO.WS;
using NORSALIO.Common;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Properties
{
	internal class PermissionDialogControllerHelper
	{
		#region Helper methods
		/// <summary>
		/// Two yes/no tests give four kinds; for example, a group row whose folder ID differs from
		/// the loaded folder is GroupUpperFolder.
		/// </summary>
		public static PermissionType GetPermissionType( PermissionsLoader loader, NORSALIOPermissionListItemData permission )
		{
			if( IsUserPermission(permission) )
			{
				return ThisFolderPermission(loader, permission) 
							? PermissionType.UserThisFolder
							: PermissionType.UserUpperFolder;
			}
			else
			{
				return ThisFolderPermission(loader, permission) 
							? PermissionType.GroupThisFolder
							: PermissionType.GroupUpperFolder;
			}
		}

		public static string GetPermissionUserOrGroupName( PermissionsLoader loader, NORSALIOPermissionListItemData permission )
		{
			if( IsUserPermission(permission) )
			{
				NORSALIOUserData user = (NORSALIOUserData)loader.Users[permission.UserID];
				// The table lookup gives null for an ID the loader could not fetch, so the row has
				// no name; the same holds for groups below.
				return user == null ? null : user.FullName;
			}
			else
			{
				NORSALIOUserGroupData group = (NORSALIOUserGroupData)loader.Groups[permission.UserGroupID];
				return group == null ? null : group.Name;
			}
		}
		
		public static bool ThisFolderPermission( PermissionsLoader loader, NORSALIOPermissionListItemData permission )
		{
			return loader.Folder.Data.FolderID == permission.FolderID;
		}

		public static bool IsUserPermission( NORSALIOPermissionListItemData permission )
		{
			// A negative user ID marks the row as a group permission.
			return permission.UserID >= 0;
		}
		#endregion

	}
}
