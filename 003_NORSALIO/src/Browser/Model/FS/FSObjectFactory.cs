/*
 * Builds browser entries from shell keys. CreateFolder first decides whether a key is shown at
 * all, then turns an existing file whose path ends in "zip" into a file entry. Otherwise it builds
 * an FSFolder typed as a special shell folder, a drive or a plain folder. When directory details
 * cannot be read it falls back to a folder with only a name and Minimum times. CreateFile returns
 * an FSFile for an existing file that is not a .lnk shortcut, and null otherwise. CreateFolder
 * returns null for hidden keys.
 */
using System;
using System.IO;
using NORSALIO.Common;
using NORSALIO.Common.Utils;
using static NORSALIO.Platform.ShellDll;
using NORSALIO.Common.Exceptions;

namespace NORSALIO.Browser.Model.FS
{
	public class FSObjectFactory : IFSObjectsFactory
	{
		/// <summary>
		/// Pairs the key's DirectoryInfo with the folder type derived from it. DirInfo is null when
		/// the path is empty or the DirectoryInfo could not be created.
		/// </summary>
		private class FileFolderInfo
		{
			public DirectoryInfo DirInfo;
			public FileFolderType Type;
		}
		
		#region folder stuff

		public IModelEntry CreateFolder(FSObjectKey key)
		{
			string name = GetName(key);
			if (IsFolderDisplayed(key, name))
			{
				// The check lower-cases the path, so "Archive.ZIP" matches too. CreateFile can
				// still return null here.
				if (File.Exists(key.Path) && key.Path.ToLower().EndsWith("zip"))
				{
					return CreateFile(key);
				}
				var folderInfo = GetInfo(key);
				// Reading the directory's times can throw UnauthorizedAccessException or
				// IOException. Both fall back to a folder built from the shell name with Minimum
				// times.
				if (!Common.CollectionUtils.Is.NullOrEmpty(key.Path) && folderInfo.DirInfo != null)
				{
					try
					{
						return new FSFolder(key, folderInfo.Type, folderInfo.DirInfo);
					}
					catch (UnauthorizedAccessException)
					{
                        return new FSFolder(key, name, folderInfo.Type);
					}
                    catch (IOException)
                    {
                        return new FSFolder(key, name, folderInfo.Type);
                    }
                }
			    // Reached when the path is empty or no DirectoryInfo could be created.
			    return new FSFolder(key, name, folderInfo.Type);
			}
			return null;
		}

        private static FileFolderInfo GetInfo(FSObjectKey key)
        {
            var result = new FileFolderInfo();
            // Any exception from the DirectoryInfo constructor, such as one for an invalid path,
            // leaves DirInfo null instead of stopping folder creation.
            try
            {
                if(Common.CollectionUtils.Is.NullOrEmpty(key.Path))
                {
                    result.DirInfo = null;
                }
                else
                {
                    result.DirInfo = new DirectoryInfo(key.Path);
                }
            }
            catch(Exception)
            {
                result.DirInfo = null;
            }
            result.Type = GetFolderType(key, result.DirInfo);
            return result;
        }

        private static FileFolderType GetFolderType(FSObjectKey key, DirectoryInfo info)
		{
			// Standard Windows folders take their kind from their special-folder list. Other
			// folders with a path are Drive only when the path is a volume root.
			if (FSUtils.IsStandardWindowsFolder(key))
			{
				return GetSpecialFolderType(FSUtils.GetSpecialFolders(key));
			}
			if (Common.CollectionUtils.Is.NullOrEmpty(key.Path)) { return FileFolderType.Folder; }
			
			// A path starting with \\ is NETWORK and ends up as Folder. For "C:\", Root.Name and
			// Name are both "C:\", so it becomes Drive.
			FolderType type = GetFolderKind(key.Path, info);
			if (type == FolderType.DISK) { return FileFolderType.Drive; }
			return FileFolderType.Folder;
        }

        private static bool IsFolderDisplayed(FSObjectKey key, string folderName)
        {
            // The checks run in order. A name or path starting with "::" hides the folder, and
            // special network folders are shown before the filter is applied. A share is shown
            // only when GetNetworkData returns a value. A network folder that is not a share falls
            // through to the special-folder filter.
            if (IsNameUnresolved(folderName) || IsNameUnresolved(key.Path)) { return false; }			
			
			if (folderName.ToLowerInvariant().Contains("my web sites on msn")) 
			{
                return false;
			}

            if (FSUtils.IsSpecialNetworkFolder(key)) { return true; }
            
            if (FSUtils.IsNetworkFolder(key)) 
            {
                if (FSUtils.IsShare(key)) 
                {
                    NETRESOURCE? networkData = FSUtils.GetNetworkData(key.Pidl);
                    return networkData.HasValue;
                }
            }
            // Control Panel and Recycle Bin are hidden. Only the first mapping other than Folder
            // in the list is checked.
            if (FilterSpecialFolder(GetSpecialFolderType(FSUtils.GetSpecialFolders(key)))) 
			{
                return false;
            }
			return true;
        }        
		
		private static bool FilterSpecialFolder(FileFolderType type)
		{
			return type == FileFolderType.ControlPanel || type == FileFolderType.RecycleBin;
		}

		/// <summary>
		/// Get the true display name of a folder.
		/// We use the 'DISPLAYNAME' flag as there appears to be a bug where if we ask for the
		///  'PIDLNAME' the speed is considerable impaired.
		/// </summary>
		private static string GetName(FSObjectKey key)
		{
			//directory on a UNC path
            if (FSUtils.IsShare(key)) {
				// For a share the name is the text after the last backslash, so "\\server\docs"
				// gives "docs".
				return key.Path.Substring(key.Path.LastIndexOf('\\') + 1);
            } 
			// Keys that are not shares use the shell's display name.
			return FSUtils.GetShellItemInfo(key, SHGFI.DISPLAYNAME).szDisplayName;
		}
		
		private enum FolderType { NETWORK, DISK, REGULAR }
		
		private static FolderType GetFolderKind(string path, DirectoryInfo info)
		{
			if (path.StartsWith("\\\\")) { return FolderType.NETWORK; }
			return info != null && info.Root.Name == info.Name ? FolderType.DISK : FolderType.REGULAR;
		}

		private static bool IsNameUnresolved(string path)
		{
			return path.StartsWith("::");
		}
		
		private static FileFolderType GetSpecialFolderType(System.Collections.Generic.List<SPECIAL_FOLDER> folders)
		{
			// The first kind that is not Folder wins, and an empty list gives Folder.
			foreach (SPECIAL_FOLDER folder in folders) {
				FileFolderType type = GetSpecialFolderType(folder);
				if (type != FileFolderType.Folder) { return type; }
			}
			return FileFolderType.Folder;
		}

		private static FileFolderType GetSpecialFolderType(SPECIAL_FOLDER folder)
		{
			switch (folder)
			{
				case SPECIAL_FOLDER.DESKTOP:
					return FileFolderType.Desktop;

				case SPECIAL_FOLDER.PERSONAL:
				// PERSONAL and MYDOCUMENTS both map to MyDocuments, and NETWORK and NETHOOD both
				// map to MyNetwork. Unlisted values become Folder.
				case SPECIAL_FOLDER.MYDOCUMENTS:
					return FileFolderType.MyDocuments;

				case SPECIAL_FOLDER.CONTROLS:
					return FileFolderType.ControlPanel;

				case SPECIAL_FOLDER.NETWORK:
				case SPECIAL_FOLDER.NETHOOD:
					return FileFolderType.MyNetwork;

				case SPECIAL_FOLDER.DRIVES:
					return FileFolderType.MyComputer;

				case SPECIAL_FOLDER.BITBUCKET:
					return FileFolderType.RecycleBin;

				default:
					return FileFolderType.Folder;
			}
		}
		#endregion

		#region file stuff
		public FSFile CreateFile(FSObjectKey key)
		{
			// Returns null for an empty path, a path that is not an existing file (directories
			// included) or a .lnk file.
			if (!Common.CollectionUtils.Is.NullOrEmpty(key.Path))
			{
				FileInfo info = new FileInfo(key.Path);
				if (info.Exists && AcceptFile(info))
				{
					string type = FSUtils.GetShellItemInfo(key, SHGFI.TYPENAME).szTypeName;
					UniversalDateTime created = new UniversalDateTime(info.CreationTime, true);
					UniversalDateTime modified = new UniversalDateTime(info.LastWriteTime, true);
					return new FSFile(key, info.Name, type, created, modified, info.Length);
				}
			}
			return null;
		}

		private static bool AcceptFile(FileInfo info)
		{
			// The lower-cased comparison rejects ".LNK" as well.
			if (info.Name.ToLower().EndsWith(".lnk")) return false;
		    return true;
		}
		
		#endregion
	}
}
