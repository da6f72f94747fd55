using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;

namespace NORSALIO.Platform
{
	/// <summary>
	/// Shell (shell32) declarations used by the file browser, the icon extractors and the install
	/// wizard: special folders, item ID lists, shell item information and shell folders.
	/// </summary>
	public static class ShellDll
	{
		/// <summary>
		/// Shell special folders (CSIDL values) that the file browser tells apart.
		/// </summary>
		public enum SPECIAL_FOLDER
		{
			DESKTOP = 0x0000,
			CONTROLS = 0x0003,
			PERSONAL = 0x0005,
			BITBUCKET = 0x000a,
			MYDOCUMENTS = 0x000c,
			DRIVES = 0x0011,
			NETWORK = 0x0012,
			NETHOOD = 0x0013
		}

		/// <summary>
		/// CSIDL values of the common folders the wizard puts shortcuts in.
		/// </summary>
		public enum SpecialFolderType
		{
			CSIDL_COMMON_PROGRAMS = 0x0017,
			CSIDL_COMMON_DESKTOPDIRECTORY = 0x0019
		}

		[Flags]
		public enum SHGFI
		{
			LARGEICON = 0x000000000,
			SMALLICON = 0x000000001,
			PIDL = 0x000000008,
			USEFILEATTRIBUTES = 0x000000010,
			DISPLAYNAME = 0x000000200,
			TYPENAME = 0x000000400,
			SYSICONINDEX = 0x000004000
		}

		[Flags]
		public enum SHCONTF
		{
			FOLDERS = 0x0020,
			NONFOLDERS = 0x0040
		}

		[Flags]
		public enum FILE_ATTRIBUTE
		{
			NORMAL = 0x00000080
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct SHFILEINFO
		{
			public IntPtr hIcon;
			public int iIcon;
			public uint dwAttributes;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			public string szDisplayName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
			public string szTypeName;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct SHCOLUMNID
		{
			public Guid fmtid;
			public int pid;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct NETRESOURCE
		{
			public int dwScope;
			public int dwType;
			public int dwDisplayType;
			public int dwUsage;
			public string lpLocalName;
			public string lpRemoteName;
			public string lpComment;
			public string lpProvider;
		}

		public static readonly int CB_FILE_INFO = Marshal.SizeOf(typeof(SHFILEINFO));

		// Passed by ref to the shell, so these are not readonly.
		public static Guid IID_IShellFolder = new Guid("000214E6-0000-0000-C000-000000000046");
		public static Guid IID_IShellFolder2 = new Guid("93F2F68C-1D1B-11d3-A30E-00C04F79ABD1");

		/// <summary>
		/// Methods stand in vtable order; the ones before the called ones only hold their slots.
		/// </summary>
		[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("000214E6-0000-0000-C000-000000000046")]
		public interface IShellFolder
		{
			[PreserveSig]
			int ParseDisplayName(IntPtr hwnd, IntPtr pbc, [MarshalAs(UnmanagedType.LPWStr)] string pszDisplayName,
				ref int pchEaten, out IntPtr ppidl, ref int pdwAttributes);
			[PreserveSig]
			int EnumObjects(int hwnd, SHCONTF grfFlags, [In, Out] ref IEnumIDList ppenumIDList);
			[PreserveSig]
			int BindToObject(IntPtr pidl, IntPtr pbc, ref Guid riid, out IShellFolder ppv);
		}

		/// <summary>
		/// IShellFolder's ten slots come first, then IShellFolder2's own up to GetDetailsEx.
		/// </summary>
		[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("93F2F68C-1D1B-11d3-A30E-00C04F79ABD1")]
		public interface IShellFolder2
		{
			[PreserveSig]
			int ParseDisplayName(IntPtr hwnd, IntPtr pbc, [MarshalAs(UnmanagedType.LPWStr)] string pszDisplayName,
				ref int pchEaten, out IntPtr ppidl, ref int pdwAttributes);
			[PreserveSig]
			int EnumObjects(int hwnd, SHCONTF grfFlags, [In, Out] ref IEnumIDList ppenumIDList);
			[PreserveSig]
			int BindToObject(IntPtr pidl, IntPtr pbc, ref Guid riid, out IShellFolder ppv);
			[PreserveSig]
			int BindToStorage(IntPtr pidl, IntPtr pbc, ref Guid riid, out IntPtr ppv);
			[PreserveSig]
			int CompareIDs(IntPtr lParam, IntPtr pidl1, IntPtr pidl2);
			[PreserveSig]
			int CreateViewObject(IntPtr hwndOwner, ref Guid riid, out IntPtr ppv);
			[PreserveSig]
			int GetAttributesOf(uint cidl, IntPtr apidl, ref uint rgfInOut);
			[PreserveSig]
			int GetUIObjectOf(IntPtr hwndOwner, uint cidl, IntPtr apidl, ref Guid riid, IntPtr rgfReserved, out IntPtr ppv);
			[PreserveSig]
			int GetDisplayNameOf(IntPtr pidl, uint uFlags, IntPtr pName);
			[PreserveSig]
			int SetNameOf(IntPtr hwnd, IntPtr pidl, [MarshalAs(UnmanagedType.LPWStr)] string pszName, uint uFlags, out IntPtr ppidlOut);
			[PreserveSig]
			int GetDefaultSearchGUID(out Guid pguid);
			[PreserveSig]
			int EnumSearches(out IntPtr ppenum);
			[PreserveSig]
			int GetDefaultColumn(uint dwRes, out uint pSort, out uint pDisplay);
			[PreserveSig]
			int GetDefaultColumnState(uint iColumn, out uint pcsFlags);
			[PreserveSig]
			int GetDetailsEx(IntPtr pidl, ref SHCOLUMNID pscid, out Win32.VARIANTARG pv);
		}

		[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("000214F2-0000-0000-C000-000000000046")]
		public interface IEnumIDList
		{
			/// <summary>
			/// The shell's Next: fetches up to celt child item IDs.
			/// </summary>
			[PreserveSig]
			int GetNext(int celt, ref IntPtr rgelt, ref int pceltFetched);
		}

		[DllImport("shell32.dll", EntryPoint = "SHGetFolderPathW", CharSet = CharSet.Unicode)]
		public static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, int dwFlags, StringBuilder pszPath);

		[DllImport("shell32.dll")]
		public static extern int SHGetSpecialFolderLocation(int hwndOwner, SPECIAL_FOLDER nFolder, ref IntPtr ppidl);

		[DllImport("shell32.dll")]
		public static extern int SHGetDesktopFolder([In, Out] ref IShellFolder ppshf);

		[DllImport("shell32.dll")]
		public static extern int SHBindToParent(IntPtr pidl, ref Guid riid, [MarshalAs(UnmanagedType.Interface)] out object ppv, out IntPtr ppidlLast);

		[DllImport("shell32.dll", CharSet = CharSet.Unicode)]
		public static extern int SHGetPathFromIDListW(IntPtr pidl, StringBuilder pszPath);

		[DllImport("shell32.dll", EntryPoint = "SHGetFileInfoW", CharSet = CharSet.Unicode)]
		public static extern int SHGetFileInfo(IntPtr pidl, int dwFileAttributes, ref SHFILEINFO psfi, int cbFileInfo, SHGFI uFlags);

		[DllImport("shell32.dll", EntryPoint = "SHGetFileInfoW", CharSet = CharSet.Unicode)]
		public static extern int SHGetFileInfo(string pszPath, int dwFileAttributes, ref SHFILEINFO psfi, int cbFileInfo, SHGFI uFlags);

		// With SYSICONINDEX the shell returns the system image list handle, a pointer-sized value.
		[DllImport("shell32.dll", EntryPoint = "SHGetFileInfoW", CharSet = CharSet.Unicode)]
		private static extern IntPtr SHGetImageListHandle(string pszPath, int dwFileAttributes, ref SHFILEINFO psfi, int cbFileInfo, SHGFI uFlags);

		[DllImport("shell32.dll", EntryPoint = "ILCreateFromPathW", CharSet = CharSet.Unicode)]
		public static extern IntPtr ILCreateFromPath(string pszPath);

		[DllImport("shell32.dll")]
		public static extern void ILFree(IntPtr pidl);

		[DllImport("shell32.dll")]
		public static extern IntPtr ILFindChild(IntPtr pidlParent, IntPtr pidlChild);

		[DllImport("shell32.dll")]
		public static extern IntPtr ILGetNext(IntPtr pidl);

		/// <summary>
		/// Returns the system image list of large icons for a 32-pixel size, of small icons
		/// otherwise.
		/// </summary>
		public static IntPtr GetSystemImageList(Size size)
		{
			SHFILEINFO info = new SHFILEINFO();
			SHGFI flags = SHGFI.SYSICONINDEX | SHGFI.USEFILEATTRIBUTES |
				(size.Width == 32 ? SHGFI.LARGEICON : SHGFI.SMALLICON);
			return SHGetImageListHandle("file", (int)FILE_ATTRIBUTE.NORMAL, ref info, CB_FILE_INFO, flags);
		}
	}
}
