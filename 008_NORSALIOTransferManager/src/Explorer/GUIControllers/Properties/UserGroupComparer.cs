/*
 * Orders permission rows by the user full name or group name they show, read from the loader's
 * cached tables through each row's tag.
 */
using System;

using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Properties
{
	internal class UserGroupComparer : ExtListViewItemComparerBase
	{
		private PermissionsLoader loader;
		
		public UserGroupComparer( PermissionsLoader loader )
		{
			this.loader = loader;
		}

		protected override int CompareItems(IconedListViewItem x, IconedListViewItem y) 
		{		
			string xName = GetComparableName( (NORSALIOPermissionListItemData)x.Tag );
			string yName = GetComparableName( (NORSALIOPermissionListItemData)y.Tag );

			// Uses culture-sensitive string order, with user and group rows mixed together by
			// name.
			return xName.CompareTo(yName);
		}
		
		private string GetComparableName( NORSALIOPermissionListItemData permission )
		{
			if( PermissionDialogControllerHelper.IsUserPermission(permission) )
			{
				// Rows are added only when their name resolved, so these lookups find an entry.
				return ((NORSALIOUserData)loader.Users[permission.UserID]).FullName;
			}
			else
			{
				return ((NORSALIOUserGroupData)loader.Groups[permission.UserGroupID]).Name;
			}	
		}

	}
}
