/*
 * Orders permission rows by whether they grant one chosen right: rows that grant it come before
 * rows that do not, and ties compare equal.
 */
using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.WS;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Properties
{
	internal class PermissionComparer : ExtListViewItemComparerBase
	{
		private readonly NORSALIOPermissions permission;
		
		public PermissionComparer( NORSALIOPermissions permission )
		{
			this.permission = permission;
		}

		protected override int CompareItems(IconedListViewItem x, IconedListViewItem y) 
		{		
			// Each tag must hold the permission row, as set when the rows are built; any other tag
			// type makes the cast throw.
			return ComparePermissions( (NORSALIOPermissionListItemData)x.Tag, (NORSALIOPermissionListItemData)y.Tag );
		}

		private int ComparePermissions( NORSALIOPermissionListItemData x, NORSALIOPermissionListItemData y )
		{
			bool xFlag = PermissionUtil.HasPermission(x, permission);
			bool yFlag = PermissionUtil.HasPermission(y, permission);

			if( xFlag && !yFlag )
				return -1;
			else if( !xFlag && yFlag )
				return 1;
			else
				return 0;
		}
	}
}
