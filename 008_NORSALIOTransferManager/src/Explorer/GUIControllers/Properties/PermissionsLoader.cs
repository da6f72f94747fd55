/*
 * Fetches a folder's permission list and the users and groups it names, then reports back through
 * events. Load hands LoadPermissions to the async executor with this object as result receiver.
 * The receiver callbacks OnSuccess and OnError raise PermissionsLoaded or LoadingError. After
 * success, the controller, the helper and the name comparer read the results through the
 * accessors.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using NORSALIO.Browser.Model.THRU;
using NORSALIO.WS;
using NORSALIO.Common;
using NORSALIO.Common.Utils;
using CollectionUtils = NORSALIO.Common.CollectionUtils;

namespace NORSALIO.TransferManager.Explorer.GUIControllers.Properties
{
	public class PermissionsLoader : IResultReceiver
	{
		// Model data
		private IFTHWebService webService;
		private IAsyncExec exec;
		private THRUFolder folder;
		/// <summary>
		/// Stays null until a load fetches the list.
		/// </summary>
		private NORSALIOPermissionListItemData [] permissionList = null;
		private Hashtable users = new Hashtable();
		private Hashtable groups = new Hashtable();

		#region Events
		public event Action<PermissionsLoader> PermissionsLoaded;
		
		public event Action<Exception> LoadingError;
		#endregion

		#region Public accessors
		public THRUFolder Folder
		{
			get { return folder; }
		}
		
		public NORSALIOPermissionListItemData [] PermissionList
		{
			get { return permissionList; }
		}

		public Hashtable Users
		{
			get { return users; }
		}

		public Hashtable Groups
		{
			get { return groups; }
		}
		#endregion

		public PermissionsLoader( IFTHWebService webService, IAsyncExec exec, THRUFolder folder )
		{
			this.webService = webService;
			this.exec = exec;
			this.folder = folder;
		}

		public void Load()
		{
			exec.Execute( new NoArgsAction(LoadPermissions), this);
		}
		
		private void LoadPermissions()
		{
			permissionList = webService.GetFolderPermissionList(folder.Data.FolderID);

			// The caches are cleared so that a reload holds only the names for the current list.
			users.Clear();
			groups.Clear();
			
			// loading users and groups
			foreach( NORSALIOPermissionListItemData data in permissionList )
			{
				// Each row asks for both its user and its group, but negative IDs and IDs already
				// cached make no service call; for example, two rows for user 5 fetch that user
				// once.
				LoadUser(data.UserID);
				LoadGroup(data.UserGroupID);
			}
		}
		
		private void LoadUser( int userId )
		{
			if( userId >= 0 && !users.ContainsKey(userId) )
			{
				NORSALIOUserData user = webService.GetUser(userId);
				// A null result is not stored, so the later name lookup gives null and the row is
				// skipped.
				if( user != null ) users[userId] = user;
			}
		}
		
		private void LoadGroup( int groupId )
		{
			if( groupId >= 0 && !groups.ContainsKey(groupId) )
			{
				NORSALIOUserGroupData group = webService.GetUserGroup(groupId);
				if( group != null ) groups[groupId] = group;
			}
		}

		#region IResultReceiver Members
		public void OnSuccess()
		{
			CollectionUtils.Fire.Event<PermissionsLoader, PermissionsLoader>( PermissionsLoaded, this );
		}

		public void OnError( Exception e )
		{
			CollectionUtils.Fire.Event<Exception, Exception>( LoadingError, e );
		}
		#endregion
	}
}
