// Stand-in for the file-transfer server (stubs/NorsalioServer): the web-service operations of
// the core's NORSALIOService proxy that the programs call, on the stored state. Each public method
// is one SOAP operation: its name and parameter names are the proxy's.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NORSALIO.WS;

namespace NorsalioServer
{
	/// <summary>
	/// An error the client reads from the fault's detail errorcode (ServerErrorCode).
	/// </summary>
	public class ServerFault : Exception
	{
		public readonly ServerErrorCode Code;

		public ServerFault(ServerErrorCode code, string message) : base(message)
		{
			Code = code;
		}
	}

	public class Session
	{
		public int UserID;
		public string ClientIP;
	}

	public partial class FileService
	{
		public const int SHOW = 1, READ = 2, CREATE = 4, DELETE = 8, MODIFY = 16, DOWNLOAD = 32, DISTRIBUTE = 64, MANAGE = 128;
		private const int DESCRIPTION_METADATA_TYPE = 2, TEXT_METADATA_TYPE = 1;
		private static readonly char[] invalidNameChars = "\\/:*?\"<>|".ToCharArray();

		private readonly Store store;
		private readonly string siteUrl;
		private readonly Dictionary<Guid, Session> sessions = new Dictionary<Guid, Session>();
		private readonly Dictionary<string, int> tickets = new Dictionary<string, int>();

		/// <summary>Caller of the operation running now (set by Enter).</summary>
		private Account caller;
		private string callerIP;
		/// <summary>Whether the operation running now came on https (through the TLS front).</summary>
		private bool callerSecure;

		public FileService(Store store, string siteUrl)
		{
			this.store = store;
			this.siteUrl = siteUrl;
		}

		private State S { get { return store.State; } }

		/// <summary>
		/// Checks the session of an operation that takes one and makes its user the caller.
		/// </summary>
		internal void Enter(Guid? sessionID, string clientIP, bool secure = false)
		{
			caller = null;
			callerIP = clientIP;
			callerSecure = secure;
			if (sessionID == null) return;
			Session s;
			if (!sessions.TryGetValue(sessionID.Value, out s))
				throw new ServerFault(ServerErrorCode.SESSION_DOES_NOT_EXIST, "Session does not exist.");
			caller = UserById(s.UserID);
			if (!caller.Data.Active || caller.Data.Deleted)
				throw new ServerFault(ServerErrorCode.ACCESS_DENIED_USER_DISABLED, "This user account is disabled.");
		}

		#region Sessions

		public NORSALIOSessionData Open(string userName, string password, int applicationID)
		{
			Account a = S.Users.Find(u => string.Equals(u.Data.Name, userName, StringComparison.OrdinalIgnoreCase));
			// A wrong user name or password is answered as an unknown user: the client's login
			// dialog tells the user then that the user name or password is wrong.
			if (a == null || a.Password != password)
				throw new ServerFault(ServerErrorCode.USER_DOES_NOT_EXISTS, "User does not exist.");
			return NewSession(a);
		}

		public NORSALIOSessionData OpenWithTicket(string ticket, int applicationID)
		{
			int userId;
			if (ticket == null || !tickets.TryGetValue(ticket, out userId))
				throw new ServerFault(ServerErrorCode.ACCESS_DENIED, "Access denied.");
			tickets.Remove(ticket);
			return NewSession(UserById(userId));
		}

		private NORSALIOSessionData NewSession(Account a)
		{
			if (!a.Data.Active || a.Data.Deleted)
				throw new ServerFault(ServerErrorCode.ACCESS_DENIED_USER_DISABLED, "This user account is disabled.");
			Guid id = Guid.NewGuid();
			sessions[id] = new Session { UserID = a.Data.UserID, ClientIP = callerIP };
			return new NORSALIOSessionData { SessionID = id, UserID = a.Data.UserID, ThruServerUrl = siteUrl };
		}

		/// <summary>Hands a single-use ticket for the user (the ticket service stand-in).</summary>
		internal string IssueTicket(string userName)
		{
			Account a = S.Users.Find(u => string.Equals(u.Data.Name, userName, StringComparison.OrdinalIgnoreCase));
			if (a == null) throw new ServerFault(ServerErrorCode.ACCESS_DENIED, "Access denied.");
			string ticket = Guid.NewGuid().ToString("N");
			tickets[ticket] = a.Data.UserID;
			return ticket;
		}

		public void Close(Guid sessionID)
		{
			sessions.Remove(sessionID);
		}

		public NORSALIOServerData GetServer()
		{
			return new NORSALIOServerData { SecureMessageType = S.SecureMessageType, SecureSite = callerSecure };
		}

		#endregion

		#region Lookups, permissions, copies

		private Account UserById(int id)
		{
			Account a = S.Users.Find(u => u.Data.UserID == id);
			if (a == null) throw new ServerFault(ServerErrorCode.USER_DOES_NOT_EXISTS, "User does not exist.");
			return a;
		}

		private NORSALIOFolderData Folder(int id)
		{
			NORSALIOFolderData f = S.Folders.Find(x => x.FolderID == id);
			if (f == null) throw new ServerFault(ServerErrorCode.FOLDER_DOES_NOT_EXISTS, "Folder: " + id + " does not exist");
			return f;
		}

		private NORSALIOFileData File(int id)
		{
			NORSALIOFileData f = S.Files.Find(x => x.FileID == id);
			if (f == null) throw new ServerFault(ServerErrorCode.FILE_DOES_NOT_EXISTS, "File does not exist.");
			return f;
		}

		/// <summary>
		/// The permission list that decides for a folder: that of the nearest folder (itself or up)
		/// that has one; empty when none has.
		/// </summary>
		private List<NORSALIOPermissionListItemData> DecidingPermissions(NORSALIOFolderData f)
		{
			for (NORSALIOFolderData cur = f; cur != null; cur = cur.ParentFolderID == null ? null : Folder(cur.ParentFolderID.Value))
			{
				List<NORSALIOPermissionListItemData> list = S.Permissions.FindAll(p => p.FolderID == cur.FolderID);
				if (list.Count > 0) return list;
			}
			return new List<NORSALIOPermissionListItemData>();
		}

		/// <summary>
		/// The bits of the deciding list's entries for the caller or a group, or nothing when no
		/// entry names them.
		/// </summary>
		private int Permission(NORSALIOFolderData f)
		{
			return DecidingPermissions(f).Where(p => p.UserID == caller.Data.UserID || p.UserGroupID == Store.ALL_USERS_GROUP_ID)
				.Aggregate(0, (bits, p) => bits | p.Permission);
		}

		private bool Has(NORSALIOFolderData f, int bits)
		{
			return (Permission(f) & bits) == bits;
		}

		private bool Visible(NORSALIOFolderData f)
		{
			return (Permission(f) & (SHOW | READ)) != 0;
		}

		private void Need(NORSALIOFolderData f, int bits)
		{
			if (!Has(f, bits))
				throw new ServerFault(ServerErrorCode.OPERATION_DENIED, "Access denied, this user cannot perform this operation.");
		}

		private NORSALIOFolderData Out(NORSALIOFolderData f)
		{
			return new NORSALIOFolderData
			{
				FolderID = f.FolderID, ParentFolderID = f.ParentFolderID, Name = f.Name, FolderType = f.FolderType,
				EffectivePermission = Permission(f), DateCreated = f.DateCreated, DateModified = f.DateModified,
				CreatedByUserID = f.CreatedByUserID, ModifiedByUserID = f.ModifiedByUserID, IsDeleted = f.IsDeleted
			};
		}

		private NORSALIOFileData Out(NORSALIOFileData f)
		{
			return new NORSALIOFileData
			{
				FileID = f.FileID, ParentFolderID = f.ParentFolderID, Name = f.Name, Size = f.Size,
				EffectivePermission = Permission(Folder(f.ParentFolderID)), DateCreated = f.DateCreated,
				DateModified = f.DateModified, CreatedByUserID = f.CreatedByUserID, ModifiedByUserID = f.ModifiedByUserID,
				Version = f.Version, IsDeleted = f.IsDeleted, IsQuarantined = f.IsQuarantined
			};
		}

		private IEnumerable<NORSALIOFolderData> SubFolders(int parent)
		{
			return S.Folders.Where(f => f.ParentFolderID == parent && !f.IsDeleted);
		}

		private IEnumerable<NORSALIOFileData> FilesIn(int parent)
		{
			return S.Files.Where(f => f.ParentFolderID == parent && !f.IsDeleted);
		}

		/// <summary>A page of the items; a length of 0 or less asks for all from the index on (the add-in asks 0, 0).</summary>
		private static T[] Page<T>(IEnumerable<T> items, int index, int length)
		{
			return items.Skip(Math.Max(index, 0)).Take(length <= 0 ? int.MaxValue : length).ToArray();
		}

		private void Log(int folderId, int fileId, int operation, string description)
		{
			S.Log.Add(new NORSALIOFileSystemLogItemData
			{
				FolderID = folderId, FileID = fileId, UserID = caller.Data.UserID, EmailAddress = caller.Data.Email,
				Operation = operation, OperationDescription = description, DateLogged = DateTime.UtcNow, IPAddress = callerIP
			});
		}

		private static void CheckName(string name, bool folder)
		{
			if (string.IsNullOrEmpty(name) || name == "." || name == ".." || name.IndexOfAny(invalidNameChars) >= 0)
				throw new ServerFault(ServerErrorCode.INVALID_FILE_OR_FOLDER_NAME, "Invalid name for file or folder.");
			if (name.Length > 127)
				throw new ServerFault(folder ? ServerErrorCode.FOLDER_NAME_TOO_LONG : ServerErrorCode.FILE_NAME_TOO_LONG, "The name is too long.");
		}

		private static bool SameName(string a, string b)
		{
			return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
		}

		private void CheckNoFolderNamed(int parent, string name, int except)
		{
			if (SubFolders(parent).Any(f => f.FolderID != except && SameName(f.Name, name)))
				throw new ServerFault(ServerErrorCode.FOLDER_ALREADY_EXISTS, "Folder already exists.");
		}

		private void CheckNoFileNamed(int parent, string name, int except)
		{
			if (FilesIn(parent).Any(f => f.FileID != except && SameName(f.Name, name)))
				throw new ServerFault(ServerErrorCode.FILE_ALREADY_EXISTS, "A file with that name already exists.");
		}

		private static bool IsFixed(NORSALIOFolderData f)
		{
			// The root and the home folders are the server's own.
			return f.FolderType != 0;
		}

		private void Touch(NORSALIOFolderData f)
		{
			f.DateModified = DateTime.UtcNow;
			f.ModifiedByUserID = caller.Data.UserID;
		}

		#endregion

		#region Folders

		public NORSALIOFolderData GetRootFolder(Guid sessionID)
		{
			return Out(Folder(Store.ROOT_FOLDER_ID));
		}

		public NORSALIOFolderData GetFolder(Guid sessionID, int folderID)
		{
			NORSALIOFolderData f = Folder(folderID);
			if (!Visible(f)) Need(f, READ);
			return Out(f);
		}

		public NORSALIOFolderData GetFolderByName(Guid sessionID, int parentFolderID, string name)
		{
			NORSALIOFolderData f = SubFolders(parentFolderID).FirstOrDefault(x => SameName(x.Name, name) && Visible(x));
			if (f == null) throw new ServerFault(ServerErrorCode.FOLDER_DOES_NOT_EXISTS, "Folder: " + name + " does not exist");
			return Out(f);
		}

		private IEnumerable<NORSALIOFolderData> VisibleSubFolders(int parentFolderID)
		{
			NORSALIOFolderData parent = Folder(parentFolderID);
			if (!Visible(parent)) Need(parent, READ);
			return SubFolders(parentFolderID).Where(Visible).OrderBy(f => f.Name, StringComparer.OrdinalIgnoreCase);
		}

		public NORSALIOFolderData[] GetFolders(Guid sessionID, int parentFolderID, int index, int length)
		{
			return Page(VisibleSubFolders(parentFolderID), index, length).Select(Out).ToArray();
		}

		public NORSALIOFolderData CreateFolder(Guid sessionID, int parentFolderID, string name)
		{
			NORSALIOFolderData parent = Folder(parentFolderID);
			Need(parent, CREATE);
			CheckName(name, true);
			CheckNoFolderNamed(parentFolderID, name, 0);
			NORSALIOFolderData f = store.NewFolder(parentFolderID, name, 0, caller.Data.UserID);
			Log(f.FolderID, 0, 1, "Folder created");
			return Out(f);
		}

		public NORSALIOFolderData SaveFolder(Guid sessionID, NORSALIOFolderData folder)
		{
			NORSALIOFolderData f = Folder(folder.FolderID);
			Need(f, MODIFY);
			if (folder.Name != f.Name)
			{
				if (IsFixed(f)) throw new ServerFault(ServerErrorCode.CANNOT_RENAME_FOLDER, "Cannot rename folder.");
				CheckName(folder.Name, true);
				CheckNoFolderNamed(f.ParentFolderID.Value, folder.Name, f.FolderID);
				Log(f.FolderID, 0, 4, "Folder renamed from " + f.Name + " to " + folder.Name);
				f.Name = folder.Name;
			}
			Touch(f);
			return Out(f);
		}

		public NORSALIOFolderData DeleteFolder(Guid sessionID, int folderID)
		{
			NORSALIOFolderData f = Folder(folderID);
			Need(f, DELETE);
			if (IsFixed(f)) throw new ServerFault(ServerErrorCode.CANNOT_DELETE_FOLDER, "Cannot delete folder.");
			MarkDeleted(f);
			Log(f.FolderID, 0, 6, "Folder deleted");
			return Out(f);
		}

		private void MarkDeleted(NORSALIOFolderData f)
		{
			foreach (NORSALIOFolderData sub in SubFolders(f.FolderID).ToList()) MarkDeleted(sub);
			foreach (NORSALIOFileData file in FilesIn(f.FolderID).ToList()) file.IsDeleted = true;
			f.IsDeleted = true;
			Touch(f);
		}

		public void MoveFolders(Guid sessionID, int[] folderIDList, int destinationFolderID)
		{
			NORSALIOFolderData dest = Folder(destinationFolderID);
			Need(dest, CREATE);
			foreach (int id in folderIDList ?? new int[0])
			{
				NORSALIOFolderData f = Folder(id);
				Need(f, DELETE);
				if (IsFixed(f)) throw new ServerFault(ServerErrorCode.OPERATION_DENIED, "This folder cannot be moved.");
				for (NORSALIOFolderData up = dest; up != null; up = up.ParentFolderID == null ? null : Folder(up.ParentFolderID.Value))
					if (up.FolderID == f.FolderID) throw new ServerFault(ServerErrorCode.OPERATION_DENIED, "A folder cannot be moved into itself.");
				CheckNoFolderNamed(destinationFolderID, f.Name, f.FolderID);
				f.ParentFolderID = destinationFolderID;
				Touch(f);
				Log(f.FolderID, 0, 5, "Folder moved to " + FolderPath(dest));
			}
		}

		public string GetFolderPath(Guid sessionID, int folderID)
		{
			NORSALIOFolderData f = Folder(folderID);
			if (!Visible(f)) Need(f, READ);
			return FolderPath(f);
		}

		private string FolderPath(NORSALIOFolderData f)
		{
			string path = "";
			for (NORSALIOFolderData cur = f; cur != null; cur = cur.ParentFolderID == null ? null : Folder(cur.ParentFolderID.Value))
				path = "\\" + cur.Name + path;
			return path;
		}

		public long GetFolderSize(Guid sessionID, int folderID)
		{
			NORSALIOFolderData f = Folder(folderID);
			Need(f, READ);
			return Size(f);
		}

		private long Size(NORSALIOFolderData f)
		{
			return FilesIn(f.FolderID).Sum(x => x.Size) + SubFolders(f.FolderID).Where(x => Has(x, READ)).Sum(x => Size(x));
		}

		public NORSALIOFolderSearchPagingData SearchForFolders2(Guid sessionID, string searchString, int index, int length)
		{
			List<NORSALIOFolderData> all = FoldersMatching(searchString).ToList();
			return new NORSALIOFolderSearchPagingData
			{
				SearchString = searchString, RequestedStartIndex = index, TotalMatchingFolders = all.Count,
				PageFolders = Page(all, index, length).Select(Out).ToArray()
			};
		}

		private IEnumerable<NORSALIOFolderData> FoldersMatching(string searchString)
		{
			return S.Folders.Where(f => !f.IsDeleted && Matches(f.Name, searchString) && Visible(f))
				.OrderBy(f => f.Name, StringComparer.OrdinalIgnoreCase);
		}

		/// <summary>A name matches when it holds the search text, any case; '*' stands for any run.</summary>
		private static bool Matches(string name, string searchString)
		{
			if (string.IsNullOrEmpty(searchString)) return false;
			int at = 0;
			foreach (string part in searchString.Split('*').Where(p => p.Length > 0))
			{
				int found = name.IndexOf(part, at, StringComparison.OrdinalIgnoreCase);
				if (found < 0) return false;
				at = found + part.Length;
			}
			return true;
		}

		#endregion

		#region Files

		public NORSALIOFileData[] GetFiles(Guid sessionID, int parentFolderID, int index, int length)
		{
			Need(Folder(parentFolderID), READ);
			return Page(FilesIn(parentFolderID).OrderBy(f => f.Name, StringComparer.OrdinalIgnoreCase), index, length).Select(Out).ToArray();
		}

		public NORSALIOFileData GetFile(Guid sessionID, int fileID)
		{
			NORSALIOFileData f = File(fileID);
			Need(Folder(f.ParentFolderID), READ);
			return Out(f);
		}

		public string GetFilePath(Guid sessionID, int fileID)
		{
			NORSALIOFileData f = File(fileID);
			NORSALIOFolderData parent = Folder(f.ParentFolderID);
			Need(parent, READ);
			return FolderPath(parent) + "\\" + f.Name;
		}

		public NORSALIOFileData SaveFile(Guid sessionID, NORSALIOFileData file)
		{
			NORSALIOFileData f = File(file.FileID);
			Need(Folder(f.ParentFolderID), MODIFY);
			if (file.Name != f.Name)
			{
				CheckName(file.Name, false);
				CheckNoFileNamed(f.ParentFolderID, file.Name, f.FileID);
				Log(f.ParentFolderID, f.FileID, 4, "File renamed from " + f.Name + " to " + file.Name);
				f.Name = file.Name;
			}
			f.DateModified = DateTime.UtcNow;
			f.ModifiedByUserID = caller.Data.UserID;
			return Out(f);
		}

		public void DeleteFile(Guid sessionID, int fileID)
		{
			NORSALIOFileData f = File(fileID);
			Need(Folder(f.ParentFolderID), DELETE);
			f.IsDeleted = true;
			Log(f.ParentFolderID, f.FileID, 6, "File deleted");
		}

		public void MoveFiles(Guid sessionID, int[] fileIDList, int destinationFolderID)
		{
			NORSALIOFolderData dest = Folder(destinationFolderID);
			Need(dest, CREATE);
			foreach (int id in fileIDList ?? new int[0])
			{
				NORSALIOFileData f = File(id);
				Need(Folder(f.ParentFolderID), DELETE);
				CheckNoFileNamed(destinationFolderID, f.Name, f.FileID);
				f.ParentFolderID = destinationFolderID;
				Log(destinationFolderID, f.FileID, 5, "File moved to " + FolderPath(dest));
			}
		}

		public NORSALIOFileSearchPagingData SearchForFiles2(Guid sessionID, string searchString, int index, int length)
		{
			List<NORSALIOFileData> all = FilesMatching(searchString).ToList();
			return new NORSALIOFileSearchPagingData
			{
				SearchString = searchString, RequestedStartIndex = index, RequestedLength = length,
				TotalMatchingFiles = all.Count, PageFiles = Page(all, index, length).Select(Out).ToArray()
			};
		}

		private IEnumerable<NORSALIOFileData> FilesMatching(string searchString)
		{
			return S.Files.Where(f => !f.IsDeleted && Matches(f.Name, searchString) && Has(Folder(f.ParentFolderID), READ))
				.OrderBy(f => f.Name, StringComparer.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Stores an uploaded file (upload.aspx): a new file, or with overwrite a new version of the
		/// file of that name; without overwrite a taken name gets the next order number above the
		/// highest in the folder (report.txt, report[1].txt, report[4].txt: report[5].txt). Returns
		/// its ID.
		/// </summary>
		internal int StoreUpload(int folderID, string name, bool overwrite, string contentPath)
		{
			NORSALIOFolderData folder = Folder(folderID);
			Need(folder, CREATE);
			CheckName(name, false);
			DateTime now = DateTime.UtcNow;
			NORSALIOFileData f = FilesIn(folderID).FirstOrDefault(x => SameName(x.Name, name));
			if (f != null && !overwrite)
			{
				string stem = Path.GetFileNameWithoutExtension(name), ext = Path.GetExtension(name);
				System.Text.RegularExpressions.Regex numbered = new System.Text.RegularExpressions.Regex("^" +
					System.Text.RegularExpressions.Regex.Escape(stem) + @"\[(\d+)\]" + System.Text.RegularExpressions.Regex.Escape(ext) + "$",
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				int highest = FilesIn(folderID).Select(x => numbered.Match(x.Name)).Where(m => m.Success)
					.Select(m => int.Parse(m.Groups[1].Value)).DefaultIfEmpty(0).Max();
				name = stem + "[" + (highest + 1) + "]" + ext;
				f = null;
			}
			if (f == null)
			{
				f = new NORSALIOFileData { FileID = store.NewId(), ParentFolderID = folderID, Name = name, DateCreated = now, CreatedByUserID = caller.Data.UserID };
				S.Files.Add(f);
			}
			else
			{
				Need(folder, MODIFY);
			}
			string blob = store.BlobPath(f.FileID);
			if (System.IO.File.Exists(blob)) System.IO.File.Delete(blob);
			System.IO.File.Move(contentPath, blob);
			f.Size = new FileInfo(blob).Length;
			f.Version++;
			f.DateModified = now;
			f.ModifiedByUserID = caller.Data.UserID;
			Log(folderID, f.FileID, 2, "File uploaded, version " + f.Version);
			return f.FileID;
		}

		/// <summary>Where the contents of a file lie, for download.aspx.</summary>
		internal string ContentForDownload(int fileID)
		{
			NORSALIOFileData f = File(fileID);
			if (f.IsDeleted) throw new ServerFault(ServerErrorCode.FILE_DOES_NOT_EXISTS, "File does not exist.");
			Need(Folder(f.ParentFolderID), DOWNLOAD);
			Log(f.ParentFolderID, f.FileID, 3, "File downloaded");
			return store.BlobPath(f.FileID);
		}

		#endregion

		#region Metadata

		public NORSALIOFolderMetadataItemData[] GetFolderMetadata(Guid sessionID, int folderID)
		{
			Need(Folder(folderID), READ);
			return S.FolderMetadata.Where(m => m.FolderID == folderID).ToArray();
		}

		public NORSALIOFolderMetadataItemData CreateFolderMetadata(Guid sessionID, int folderID, string name, object data)
		{
			NORSALIOFolderData f = Folder(folderID);
			Need(f, MODIFY);
			NORSALIOFolderMetadataItemData m = new NORSALIOFolderMetadataItemData { FolderMetadataID = store.NewId(), FolderID = folderID, Name = name, DataType = MetadataType(name), Data = data };
			S.FolderMetadata.Add(m);
			Log(folderID, 0, 7, "Folder " + name + " set");
			return m;
		}

		public NORSALIOFolderMetadataItemData SaveFolderMetadata(Guid sessionID, int folderID, string name, object data)
		{
			NORSALIOFolderMetadataItemData m = S.FolderMetadata.Find(x => x.FolderID == folderID && x.Name == name);
			if (m == null) return CreateFolderMetadata(sessionID, folderID, name, data);
			Need(Folder(folderID), MODIFY);
			m.Data = data;
			Log(folderID, 0, 7, "Folder " + name + " changed");
			return m;
		}

		public NORSALIOFileMetadataItemData[] GetFileMetadata(Guid sessionID, int fileID)
		{
			Need(Folder(File(fileID).ParentFolderID), READ);
			return S.FileMetadata.Where(m => m.FileID == fileID).ToArray();
		}

		public NORSALIOFileMetadataItemData CreateFileMetadata(Guid sessionID, int fileID, string name, object data)
		{
			NORSALIOFileData f = File(fileID);
			Need(Folder(f.ParentFolderID), MODIFY);
			NORSALIOFileMetadataItemData m = new NORSALIOFileMetadataItemData { FileMetadataID = store.NewId(), FileID = fileID, Name = name, DataType = MetadataType(name), Data = data };
			S.FileMetadata.Add(m);
			Log(f.ParentFolderID, fileID, 7, "File " + name + " set");
			return m;
		}

		public NORSALIOFileMetadataItemData SaveFileMetadata(Guid sessionID, int fileID, string name, object data)
		{
			NORSALIOFileMetadataItemData m = S.FileMetadata.Find(x => x.FileID == fileID && x.Name == name);
			if (m == null) return CreateFileMetadata(sessionID, fileID, name, data);
			NORSALIOFileData f = File(fileID);
			Need(Folder(f.ParentFolderID), MODIFY);
			m.Data = data;
			Log(f.ParentFolderID, fileID, 7, "File " + name + " changed");
			return m;
		}

		private static int MetadataType(string name)
		{
			return name == "Description" ? DESCRIPTION_METADATA_TYPE : TEXT_METADATA_TYPE;
		}

		#endregion

		#region Log and permissions

		public NORSALIOFileSystemLogItemData[] GetFolderFilesystemLog(Guid sessionID, int folderID)
		{
			Need(Folder(folderID), READ);
			return WithUsers(S.Log.Where(l => l.FolderID == folderID && l.FileID == 0));
		}

		public NORSALIOFileSystemLogItemData[] GetFileFilesystemLog(Guid sessionID, int fileID)
		{
			Need(Folder(File(fileID).ParentFolderID), READ);
			return WithUsers(S.Log.Where(l => l.FileID == fileID));
		}

		private NORSALIOFileSystemLogItemData[] WithUsers(IEnumerable<NORSALIOFileSystemLogItemData> items)
		{
			return items.Select(l => new NORSALIOFileSystemLogItemData
			{
				FolderID = l.FolderID, FileID = l.FileID, UserID = l.UserID, EmailAddress = l.EmailAddress,
				Operation = l.Operation, OperationDescription = l.OperationDescription, DateLogged = l.DateLogged,
				IPAddress = l.IPAddress, UserInfo = UserOut(UserById(l.UserID))
			}).ToArray();
		}

		public NORSALIOPermissionListItemData[] GetFolderPermissionList(Guid sessionID, int folderID)
		{
			NORSALIOFolderData f = Folder(folderID);
			if (!Visible(f)) Need(f, READ);
			// Entries of an upper folder keep its FolderID: the client shows them as inherited.
			return DecidingPermissions(f).ToArray();
		}

		public void SetFolderPermissionList(Guid sessionID, int folderID, NORSALIOPermissionListItemData[] newPermissionList)
		{
			NORSALIOFolderData f = Folder(folderID);
			Need(f, MANAGE);
			S.Permissions.RemoveAll(p => p.FolderID == folderID);
			foreach (NORSALIOPermissionListItemData p in newPermissionList ?? new NORSALIOPermissionListItemData[0])
				store.AddPermission(folderID, p.UserID, p.UserGroupID, p.Permission);
			Log(folderID, 0, 8, "Permissions changed");
		}

		#endregion
	}
}
