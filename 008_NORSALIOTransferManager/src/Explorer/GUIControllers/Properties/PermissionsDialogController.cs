/*
 * Drives the permissions window for one folder. Show starts an asynchronous load through the
 * loader. The loader's success event builds a fresh dialog, fills one row per permission whose
 * user or group name resolved, and shows it modelessly, while a failure is reported through the
 * parent properties dialog. The dialog and its sorter live only from a successful load until the
 * next Show or Dispose; the loader and its event subscriptions last for the controller's lifetime.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using NORSALIO.Common.GUI.ExtListView;
using NORSALIO.WS;
using NORSALIO.Browser.Model.THRU;
using NORSALIO.Browser.Model.FS;
using NORSALIO.Common;
using NORSALIO.Common.GUI.Sorting;
using NORSALIO.Common.Utils;
using CollectionUtils = NORSALIO.Common.CollectionUtils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Properties
{
	public class PermissionsDialogController : IDisposable
	{
		/// <summary>
		/// Maps each right to a number one below the list view column that shows it; CreateItem
		/// adds the one back.
		/// </summary>
		private static Hashtable permissionsSubitems = new Hashtable();

		static PermissionsDialogController()
		{
			permissionsSubitems.Add( NORSALIOPermissions.READ, 2 );
			permissionsSubitems.Add( NORSALIOPermissions.CREATE, 3 );
			permissionsSubitems.Add( NORSALIOPermissions.DELETE, 4 );
			permissionsSubitems.Add( NORSALIOPermissions.MODIFY, 5 );
			permissionsSubitems.Add( NORSALIOPermissions.DOWNLOAD, 6 );
			permissionsSubitems.Add( NORSALIOPermissions.DISTRIBUTE, 7 );
			permissionsSubitems.Add( NORSALIOPermissions.MANAGE, 8 );
		}
		
		// Arguments
		private readonly PropertiesDialog parent;
		
		// Model
		private PermissionsLoader loader;
		
		// UI
		private PermissionsDialog dialog;
		
		// Other
		private ListViewSorter sorter;
		
		/// <summary>
		/// The loader events are subscribed once here, and the handlers run for every later Load.
		/// </summary>
		public PermissionsDialogController( PropertiesDialog parent, THRUFolder folder, IFTHWebService service, IAsyncExec exec )
		{
			this.parent = parent;
			loader = new PermissionsLoader(service, exec, folder);
			loader.PermissionsLoaded += new Action<PermissionsLoader>(OnPermissionsLoad);
			loader.LoadingError += new Action<Exception>(OnLoadingError);
		}

		private void CreateDialog( THRUFolder folder )
		{
			// The dialog must be assigned before InitListView, which builds the sorter on
			// dialog.ListView.
			dialog = new PermissionsDialog();
			dialog.FolderName = folder.Name;
			InitListView(dialog.ListView);
			dialog.Load += new EventHandler(OnLoadDialog);
		}

		private void DisposeDialog()
		{
			// The IsDisposed check skips a window the user already closed, since closing a
			// modelessly shown form disposes it; the sorter is disposed only along with a live
			// dialog.
			if( dialog != null && !dialog.IsDisposed )
			{
				dialog.Load -= new EventHandler(OnLoadDialog);
				dialog.Dispose();
				dialog = null;
				sorter.Dispose();
			}
		}

		public void Show()
		{
			// Drops any previous window, so each Show rebuilds it from newly loaded data.
			DisposeDialog();
			// Shows a busy cursor on the parent while the load runs; the dialog itself does not
			// exist yet.
			parent.Cursor = Cursors.AppStarting;
			loader.Load();
		}
		
		private void OnPermissionsLoad(PermissionsLoader loader)
		{
			// A new dialog is made for each successful load.
			CreateDialog(loader.Folder);
			parent.RestoreWindow();
			
			dialog.ListView.ClearItems();
			
			List<IconedListViewItem> items = new List<IconedListViewItem>();
			
			foreach( NORSALIOPermissionListItemData p in loader.PermissionList )
			{
				string userName = PermissionDialogControllerHelper.GetPermissionUserOrGroupName(loader, p);
				// Rows whose user or group could not be fetched have no name and are left out.
				if( userName != null )
				{
					PermissionType pt = PermissionDialogControllerHelper.GetPermissionType(loader, p);
					IconedListViewItem item = CreateItem(userName, pt, p);
					// The tag carries the permission row that both comparers read.
					item.Tag = p;
					items.Add( item );
				}
			}

			// Items are added in one batch before the window is shown.
			dialog.ListView.AddItems(items);
			dialog.Show();
		}
		
		private void OnLoadingError(Exception e)
		{
			string message = "Error loading detailed permissions for " + loader.Folder.Name
				+ " from the server.";
			// The parent shows the message together with the exception; no dialog is created on
			// this path.
			parent.ShowError(message, e);
		}
		
		#region List view initialization
		private void InitListView( ExtListView listView )
		{
			// columns
			ExtColumnHeader col0 = new ExtColumnHeader();
			// Column 0 is zero wide and locked, so the item's own text cell stays hidden; column 1
			// holds the row-kind icon.
			col0.Text = "";
			col0.Width = 0;
			col0.LockSize = true;

			ExtColumnHeader col1 = new ExtColumnHeader();
			col1.Text = "";
			col1.Width = 38;
			col1.LockSize = true;

			ExtColumnHeader col2 = new ExtColumnHeader();
			col2.Text = "User/Group";
			col2.Width = 100;
			col2.MinSize = 75;
			col2.ToolTipText = "Sort By: " + col2.Text;

			ExtColumnHeader col3 = CreatePermissionsColumn("Read");
			ExtColumnHeader col4 = CreatePermissionsColumn("Create");
			ExtColumnHeader col5 = CreatePermissionsColumn("Delete");
			ExtColumnHeader col6 = CreatePermissionsColumn("Modify");
			ExtColumnHeader col7 = CreatePermissionsColumn("Download");
			ExtColumnHeader col8 = CreatePermissionsColumn("Distribute");
			ExtColumnHeader col9 = CreatePermissionsColumn("Manage");

			// Column order must match CreateItem's subitem order: hidden cell, kind icon, name,
			// then the seven rights.
			listView.AddColumns( CollectionUtils.New.List(col0, col1, col2,
														  col3, col4, col5, col6, col7, col8, col9) );
			
			listView.AutosizeColumns = true;

			// One comparer is registered per sortable column, keyed by the column's index after it
			// was added, and the list starts sorted by name in ascending order.
			sorter = new ListViewSorter(dialog.ListView, listView.AscendingSortingIconIndex, listView.DescendingSortingIconIndex);
			sorter.RegisterComparer(col2.Index, new UserGroupComparer(loader));
			sorter.RegisterComparer(col3.Index, new PermissionComparer(NORSALIOPermissions.READ));
			sorter.RegisterComparer(col4.Index, new PermissionComparer(NORSALIOPermissions.CREATE));
			sorter.RegisterComparer(col5.Index, new PermissionComparer(NORSALIOPermissions.DELETE));
			sorter.RegisterComparer(col6.Index, new PermissionComparer(NORSALIOPermissions.MODIFY));
			sorter.RegisterComparer(col7.Index, new PermissionComparer(NORSALIOPermissions.DOWNLOAD));
			sorter.RegisterComparer(col8.Index, new PermissionComparer(NORSALIOPermissions.DISTRIBUTE));
			sorter.RegisterComparer(col9.Index, new PermissionComparer(NORSALIOPermissions.MANAGE));
			
			sorter.SetSortingColumn(col2.Index, SortOrder.Ascending);
		}
		
		/// <summary>
		/// Builds a locked, 60-pixel permission column with no header image and a sort tooltip, for
		/// example "Sort By: Read".
		/// </summary>
		private static ExtColumnHeader CreatePermissionsColumn( string text )
		{
			return new ExtColumnHeader
			{
				Text = text,
				ImageIndex = -1,
				Width = 60,
				LockSize = true,
				ToolTipText = "Sort By: " + text
			};
		}
		#endregion

		
		/// <summary>
		/// Runs when the form loads, so the sort arrow and the column widths are set after the list
		/// is filled.
		/// </summary>
		private void OnLoadDialog(object sender, EventArgs e)
		{	
			// fixing column sizes
			sorter.UpdateColumnIcons();
			dialog.ListView.AdjustColumns();
		}

		private IconedListViewItem CreateItem( string userName, PermissionType permissionType, NORSALIOPermissionListItemData permissions )
		{
			// After the nine added subitems, position 1 holds the kind icon, 2 the name and 3 to 9
			// the rights, following the item's own first cell.
			IconedListViewItem result = new IconedListViewItem(dialog.ListView);
			
			result.SubItems.Add("");
			result.SubItems.Add(userName);
			result.SubItems.Add("");
			result.SubItems.Add("");
			result.SubItems.Add("");
			result.SubItems.Add("");
			result.SubItems.Add("");
			result.SubItems.Add("");
			result.SubItems.Add("");
			// Picks the icon for subitem 1 from the four row kinds.
			switch( permissionType )
			{
				case PermissionType.UserThisFolder:
					result.SetSubItemIconIndex(1, PermissionsDialog.PermUserThisFolder);
					break;
				case PermissionType.UserUpperFolder:
					result.SetSubItemIconIndex(1, PermissionsDialog.PermUserUpFolder);
					break;
				case PermissionType.GroupThisFolder:
					result.SetSubItemIconIndex(1, PermissionsDialog.PermGroupThisFolder);
					break;
				case PermissionType.GroupUpperFolder:
					result.SetSubItemIconIndex(1, PermissionsDialog.PermGroupUpFolder);
					break;
			}
			
			foreach( NORSALIOPermissions perm in permissionsSubitems.Keys )
			{
				if( PermissionUtil.HasPermission(permissions, perm) )
				{
					// For example, READ maps to 2, so a granted read puts the check mark on
					// subitem 3, under the Read column.
					int subitem = (int)permissionsSubitems[perm] + 1;
					result.SetSubItemIconIndex( subitem, PermissionsDialog.CheckedIconIndex );
				}
			}

			return result;
		}
		
		#region IDisposable Members
		public void Dispose()
		{
			// A new delegate for the same handler and instance matches the subscribed one, so this
			// removes it.
			loader.PermissionsLoaded -= new Action<PermissionsLoader>(OnPermissionsLoad);
			loader.LoadingError -= new Action<Exception>(OnLoadingError);
			DisposeDialog();
		}
		#endregion

	}
}
