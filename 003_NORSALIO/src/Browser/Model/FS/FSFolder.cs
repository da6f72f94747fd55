/*
 * Describes a file-system folder whose key, name, folder kind and creation and modification times
 * are fixed at construction. The times come from the caller, from a DirectoryInfo, or are left at
 * UniversalDateTime.Minimum. When they come from a DirectoryInfo, SafeGetTime replaces any
 * out-of-range date with Minimum. InFileSystem tells real paths apart from http, https and ftp
 * addresses. IsDesktop and IsSpecial are read from the key.
 */
using System;
using System.IO;
using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.Browser.Model.Utils;

namespace NORSALIO.Browser.Model.FS
{
	public class FSFolder : FolderBase
	{
		private string name = "";
		private UniversalDateTime created;
		private UniversalDateTime modified;
		private FileFolderType type;
		private static System.Collections.Generic.List<string> forbiddenProtocols;

		static FSFolder()
		{
			forbiddenProtocols = new System.Collections.Generic.List<string>();
			forbiddenProtocols.Add("http://");
			forbiddenProtocols.Add("https://");
			forbiddenProtocols.Add("ftp://");
		}
		
		public FSFolder(FSObjectKey key, string name, FileFolderType type, UniversalDateTime created, UniversalDateTime modified)
			: base(key)
		{
			this.name = name;
			this.type = type;
			this.created = created;
			this.modified = modified;
		}
		
		/// <summary>
		/// Name and dates come from the directory; a date the conversion rejects is left at Minimum.
		/// </summary>
		public FSFolder(FSObjectKey key, FileFolderType type, DirectoryInfo dirInfo) :
			this(key, dirInfo.Name, type, SafeGetTime(delegate { return dirInfo.CreationTime; }),
				SafeGetTime(delegate { return dirInfo.LastWriteTime; }))
		{}

		public FSFolder(FSObjectKey key, string name, FileFolderType type) :
			this(key, name, type, UniversalDateTime.Minimum, UniversalDateTime.Minimum)
		{}
		
		/// <summary>
		/// The getter runs inside the try, so an ArgumentOutOfRangeException raised while reading
		/// the time or converting it to UniversalDateTime gives Minimum. Without this, building the
		/// folder would fail.
		/// </summary>
		private static UniversalDateTime SafeGetTime(Generator<DateTime> getLocalTime)
		{
			try {
				return new UniversalDateTime(getLocalTime(), true);
			} catch (ArgumentOutOfRangeException) {
				return UniversalDateTime.Minimum;
			}
		}		
		
		public FSObjectKey Key { get { return (FSObjectKey) base.Key; } }
		public override string Name { get { return name; } }
		public override void Accept(IFolderVisitor visitor) { visitor.Visit(this); }
		public override UniversalDateTime Created { get { return created; } }
		public override UniversalDateTime Modified { get { return modified; } }
		public FileFolderType Type { get { return type; } }
		public string Path { get { return Key.Path; } }

		/// <summary>
		/// Checks if folder content is located in the Windows File System.
		/// </summary>
		/// <returns>True if the folder has a path that is not a web or ftp address, otherwise false.</returns>
		public bool InFileSystem
		{
			get { return !Common.CollectionUtils.Is.NullOrEmpty(Path) && !ForbiddenProtocol(Path); }
		}

		private static bool ForbiddenProtocol(string path)
		{
			foreach (var protocol in forbiddenProtocols)
			{
				if (path.StartsWith(protocol)) return true;
			}

			return false;
		}

		public bool IsDesktop { get { return this.Key == FSUtils.DESKTOP; } }
		 
		public bool IsSpecial { get { return this.Key.IsSpecial; } }
		
		public override string ToString() { return name; }
	}
}
