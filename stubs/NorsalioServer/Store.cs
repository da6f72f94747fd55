// Stand-in for the file-transfer server (stubs/NorsalioServer): the server's stored state.
// Everything lives in the data folder given on the command line: state.xml (users, folders,
// files, metadata, permissions, log, distributions) and files/<FileID> (the file contents),
// so a restart finds what was there.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using NORSALIO.WS;

namespace NorsalioServer
{
	public class Account
	{
		public NORSALIOUserData Data;
		public string Password;
	}

	public class Distribution
	{
		public NORSALIODistributionData Data;
		public List<int> FolderIDs = new List<int>();
		public List<int> FileIDs = new List<int>();
	}

	public class State
	{
		public int NextId = 1;
		/// <summary>The server's setting for private messages, given to clients with SecureSite.</summary>
		public NORSALIOSecureMessageType SecureMessageType = NORSALIOSecureMessageType.Regular;
		public List<Account> Users = new List<Account>();
		public List<NORSALIOUserGroupData> Groups = new List<NORSALIOUserGroupData>();
		public List<NORSALIOFolderData> Folders = new List<NORSALIOFolderData>();
		public List<NORSALIOFileData> Files = new List<NORSALIOFileData>();
		public List<NORSALIOPermissionListItemData> Permissions = new List<NORSALIOPermissionListItemData>();
		public List<NORSALIOFolderMetadataItemData> FolderMetadata = new List<NORSALIOFolderMetadataItemData>();
		public List<NORSALIOFileMetadataItemData> FileMetadata = new List<NORSALIOFileMetadataItemData>();
		public List<NORSALIOFileSystemLogItemData> Log = new List<NORSALIOFileSystemLogItemData>();
		public List<Distribution> Distributions = new List<Distribution>();
		public List<NORSALIORecipientData> Recipients = new List<NORSALIORecipientData>();
	}

	public class Store
	{
		public const int ROOT_FOLDER_ID = 1;
		public const int ALL_USERS_GROUP_ID = 1;

		private static readonly XmlSerializer serializer = new XmlSerializer(typeof(State));
		private readonly string stateFile;
		private readonly string filesDir;

		public State State;

		public Store(string dataDir)
		{
			stateFile = Path.Combine(dataDir, "state.xml");
			filesDir = Path.Combine(dataDir, "files");
			Directory.CreateDirectory(filesDir);
			if (File.Exists(stateFile))
			{
				using (Stream s = File.OpenRead(stateFile))
					State = (State)serializer.Deserialize(s);
			}
			else
			{
				State = new State();
				CreateRoot();
			}
		}

		private void CreateRoot()
		{
			NORSALIOFolderData root = NewFolder(null, "Root", 1, 0);
			State.Groups.Add(new NORSALIOUserGroupData { UserGroupID = ALL_USERS_GROUP_ID, Name = "All Users" });
			// Every user sees the root and lists it; what lies below has its own lists. An entry
			// names a user or a group: the other ID is -1, as the client reads it.
			AddPermission(root.FolderID, -1, ALL_USERS_GROUP_ID, 3);
		}

		public int NewId()
		{
			return State.NextId++;
		}

		public NORSALIOFolderData NewFolder(int? parent, string name, int folderType, int userId)
		{
			DateTime now = DateTime.UtcNow;
			NORSALIOFolderData f = new NORSALIOFolderData
			{
				FolderID = NewId(), ParentFolderID = parent, Name = name, FolderType = folderType,
				DateCreated = now, DateModified = now, CreatedByUserID = userId, ModifiedByUserID = userId
			};
			State.Folders.Add(f);
			return f;
		}

		public void AddPermission(int folderId, int userId, int groupId, int permission)
		{
			State.Permissions.Add(new NORSALIOPermissionListItemData
			{
				FolderPermissionID = NewId(), FolderID = folderId, UserID = userId,
				UserGroupID = groupId, Permission = permission
			});
		}

		/// <summary>
		/// Adds the users named on the command line (or sets their password again); a new user gets
		/// a home folder under the root with every permission.
		/// </summary>
		public void EnsureUser(string name, string password, string email)
		{
			Account a = State.Users.Find(u => string.Equals(u.Data.Name, name, StringComparison.OrdinalIgnoreCase));
			if (a == null)
			{
				a = new Account { Data = new NORSALIOUserData { UserID = NewId(), Name = name, FirstName = name, Active = true, Role = 1 } };
				State.Users.Add(a);
				NORSALIOFolderData home = NewFolder(ROOT_FOLDER_ID, name, 2, a.Data.UserID);
				a.Data.HomeFolderID = home.FolderID;
				AddPermission(home.FolderID, a.Data.UserID, -1, 255);
			}
			a.Password = password;
			if (email != null) a.Data.Email = email;
		}

		public string BlobPath(int fileId)
		{
			return Path.Combine(filesDir, fileId.ToString());
		}

		public string NewTempPath()
		{
			return Path.Combine(filesDir, "upload-" + Guid.NewGuid().ToString("N"));
		}

		public void Save()
		{
			string tmp = stateFile + ".tmp";
			using (Stream s = File.Create(tmp))
				serializer.Serialize(s, State);
			if (File.Exists(stateFile)) File.Delete(stateFile);
			File.Move(tmp, stateFile);
		}
	}
}
