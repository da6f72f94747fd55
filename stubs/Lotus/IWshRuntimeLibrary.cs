// Stand-in for the Windows Script Host object model (interop assembly IWshRuntimeLibrary):
// only the shortcut object the install wizard uses. Save writes a Windows shell link (.lnk)
// file at the shortcut's path with its target, arguments, working folder and icon.
using System;
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
	public interface IWshShortcut
	{
		string Arguments { get; set; }
		string IconLocation { get; set; }
		string WorkingDirectory { get; set; }
		string TargetPath { get; set; }
		void Save();
	}

	public class WshShellClass
	{
		/// <summary>
		/// Returns a new shortcut for the given .lnk path; nothing is written before Save.
		/// </summary>
		public object CreateShortcut(string PathLink)
		{
			return new WshShortcut(PathLink);
		}
	}

	internal class WshShortcut : IWshShortcut
	{
		// Shell link header (MS-SHLLINK): size, class id, flags of the strings that follow.
		private const int HEADER_SIZE = 0x4C;
		private static readonly Guid LINK_CLSID = new Guid("00021401-0000-0000-C000-000000000046");
		private const int HAS_RELATIVE_PATH = 0x08, HAS_WORKING_DIR = 0x10, HAS_ARGUMENTS = 0x20,
			HAS_ICON_LOCATION = 0x40, IS_UNICODE = 0x80;
		private const int SW_SHOWNORMAL = 1;

		private readonly string path;

		public WshShortcut(string path)
		{
			this.path = path;
		}

		public string Arguments { get; set; }
		public string IconLocation { get; set; }
		public string WorkingDirectory { get; set; }
		public string TargetPath { get; set; }

		public void Save()
		{
			// The link keeps the target as its relative path string (no item ID list).
			string[] strings = { TargetPath, WorkingDirectory, Arguments, IconLocation };
			int[] flags = { HAS_RELATIVE_PATH, HAS_WORKING_DIR, HAS_ARGUMENTS, HAS_ICON_LOCATION };
			int linkFlags = IS_UNICODE;
			for (int i = 0; i < strings.Length; i++)
			{
				if (!string.IsNullOrEmpty(strings[i])) linkFlags |= flags[i];
			}
			using (BinaryWriter w = new BinaryWriter(File.Create(path), Encoding.Unicode))
			{
				w.Write(HEADER_SIZE);
				w.Write(LINK_CLSID.ToByteArray());
				w.Write(linkFlags);
				w.Write(0);             // file attributes
				w.Write(new byte[24]);  // creation, access and write times
				w.Write(0);             // target size
				w.Write(0);             // icon index
				w.Write(SW_SHOWNORMAL);
				w.Write((short)0);      // hot key
				w.Write(new byte[10]);  // reserved
				foreach (string s in strings)
				{
					if (string.IsNullOrEmpty(s)) continue;
					w.Write((ushort)s.Length);
					w.Write(Encoding.Unicode.GetBytes(s));
				}
				w.Write(0);             // terminal block
			}
		}
	}
}
