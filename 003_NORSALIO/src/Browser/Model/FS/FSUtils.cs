/*
 * Answers questions about shell items: their file-system path, shell info, parent folder and
 * network resource data, and whether they are special, network or share folders. The static
 * constructor resolves the desktop, network root and nethood keys. It also maps every
 * special-folder key to the enum values that resolve to it, and later lookups rely on
 * FSObjectKey's id-based equality. Network classification measures depth under NETWORK_ROOT with
 * RelativeLevel.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Exceptions;
using NORSALIO.Common.Utils;
using NORSALIO.Platform;
using System.Text;
using System.Collections.Generic;
namespace NORSALIO.Browser.Model.FS
{
	/// <summary>
	/// Utility class wraps shell item information, special folders and network items
	/// </summary>
	public class FSUtils {
		
		public enum NetworkFileType{
			NETHOOD_LINK, SHARE, NETWORK_ITEM, NOT_NETWORK_ITEM
		};
		
		public readonly static FSObjectKey DESKTOP;
		public readonly static FSObjectKey NETWORK_ROOT;
		public readonly static DirectoryInfo NETHOOD;
		
		static FSUtils(){
			DESKTOP = GetSpecialFolderKey(ShellDll.SPECIAL_FOLDER.DESKTOP);
			NETWORK_ROOT = GetSpecialFolderKey(ShellDll.SPECIAL_FOLDER.NETWORK);
			NETHOOD = new DirectoryInfo(GetSpecialFolderKey(ShellDll.SPECIAL_FOLDER.NETHOOD).Path);
			// Enum values with no location are skipped. Values that resolve to the same id share
			// one entry, so several enum values can end up in one list.
			specialFolders = new Dictionary<FSObjectKey, List<ShellDll.SPECIAL_FOLDER>>();
			var folders = Enum.GetValues(typeof(ShellDll.SPECIAL_FOLDER));
			foreach (ShellDll.SPECIAL_FOLDER folder in folders) {
				var key = GetSpecialFolderKey(folder);
				if (key != null){
					if (!specialFolders.ContainsKey(key)){
						specialFolders.Add(key, New.List(folder));
					}
					else{
						specialFolders[key].Add(folder);
					}
				}
			}
		}

		private static Dictionary<FSObjectKey, List<ShellDll.SPECIAL_FOLDER>> specialFolders = null;
		
		public static List<ShellDll.SPECIAL_FOLDER> GetSpecialFolders(FSObjectKey key){
			if (specialFolders.ContainsKey(key)){
				return specialFolders[key];
			}
			// Keys that are not special get a fresh empty list, which IsStandardWindowsFolder
			// reads as false.
			return new List<ShellDll.SPECIAL_FOLDER>();
		}
		
		public static bool IsStandardWindowsFolder(FSObjectKey key){
			return !Is.NullOrEmptyList(GetSpecialFolders(key));
		}
		
		
		/// <summary>
		/// SHBindToParent returns the parent folder, which the caller must release. It also returns
		/// a pointer to the last item inside the given pidl rather than a separate allocation.
		/// </summary>
		public static Pair<ShellDll.IShellFolder2, IntPtr> GetParentFolder(IntPtr pidl){
			IntPtr last = IntPtr.Zero;
			object ppv = null;
			Native.COMCall(() =>
			    	           ShellDll.SHBindToParent(pidl, ref ShellDll.IID_IShellFolder2, out ppv, out last));
			return Create.Pair((ShellDll.IShellFolder2)ppv, last);
		}
		
		public static ShellDll.NETRESOURCE? GetNetworkData(IntPtr absolutePidl){
			var parent = GetParentFolder(absolutePidl);
			using (Com.Object(parent.First)) {
				ShellDll.IShellFolder2 folder = parent.First;
				var networkProperties = new Guid("{28636AA6-953D-11D2-B5D6-00C04FD918D0}");
				var scid = new ShellDll.SHCOLUMNID();
				scid.pid = 1;
				scid.fmtid = networkProperties;
				Win32.VARIANTARG data;
				// Reads property id 1 of this property set for the item. On success, the
				// NETRESOURCE is marshalled out of the safe array before VariantClear frees it.
				// Any non-zero result yields null.
				var result = folder.GetDetailsEx(parent.Second, ref scid, out data);
				if (result == 0){
					IntPtr ptr, ptr2;
					ptr = data.parray;
					Win32.SafeArrayAccessData(ptr, out ptr2);
					ShellDll.NETRESOURCE resource = (ShellDll.NETRESOURCE)Marshal.PtrToStructure(ptr2, typeof(ShellDll.NETRESOURCE));
					Win32.VariantClear(ref data);
					return resource;
				}
				else {
					return null;
				}
			}
		}

		public static NetworkFileType GetNetworkShellItemType(FSObjectKey key){
			// Keys outside the network root stop here. A nethood link is checked before the share
			// pattern, and anything else under the root counts as a plain network item.
			if (IsNetworkFolder(key)){
				if (IsNethoodItem(key.Path)){
					return NetworkFileType.NETHOOD_LINK;	
				}
				else if (IsNetworkShare(key.Path)){
					return NetworkFileType.SHARE;
				}
				else
					return NetworkFileType.NETWORK_ITEM;
			}
			else
				return NetworkFileType.NOT_NETWORK_ITEM;
		}
		
		public static bool IsShare(FSObjectKey key) {
			try {
				return GetNetworkShellItemType(key) == NetworkFileType.SHARE;
			}
			catch (IOException){
				return false;
			}
		}
		
		private static bool IsNetworkShare(string path){
			if (Is.NullOrEmpty(path)) return false;
			// Matches exactly two segments after a leading double backslash: "\\srv\docs" matches,
			// while "\\srv" and "\\srv\docs\sub" do not.
			var re= new Regex(@"^\\\\[^\\]+?\\[^\\]+$", RegexOptions.ECMAScript);
			return re.IsMatch(path);
		} 
		
		private static bool IsNethoodItem(string path){
			try {
				if (Is.NullOrEmpty(path))
					return false;
				
				var file = new FileInfo(path);
				// An item counts as a nethood link when its parent directory is the nethood folder
				// itself. Paths that make FileInfo throw are treated as not matching.
				return file.Directory != null && file.Directory.FullName == FSUtils.NETHOOD.FullName;
			}
			catch (IOException){
				return false;
			}
			catch (ArgumentException){
				return false;
			}
			catch (NotSupportedException){
				return false;
			}
		}
		
		public static bool IsNetworkFolder(FSObjectKey key){
			// RelativeLevel returns -1 only when the key is not under the network root.
			return NETWORK_ROOT.RelativeLevel(key) != -1;
		}
		
		public static string GetPath(IntPtr pidl){
			// 260 characters is the MAX_PATH buffer. Items with no file-system path yield an empty
			// string, which FSObjectKey uses to mark them special.
			StringBuilder builder = new StringBuilder(260);
			int success = ShellDll.SHGetPathFromIDListW(pidl, builder);
			if (success != 0){
				return builder.ToString();
			}
			return "";
		}
		
		public static ShellDll.SHFILEINFO GetShellItemInfo(FSObjectKey key, ShellDll.SHGFI flags){
			var shfi = new ShellDll.SHFILEINFO();
			Native.SystemCall(() =>
			    	              ShellDll.SHGetFileInfo(key.Pidl, 0,
			      		                                   ref shfi,
			                                          ShellDll.CB_FILE_INFO, flags | ShellDll.SHGFI.PIDL));
			return shfi;
		}
			
		public static ShellDll.SHFILEINFO GetShellItemInfo(string fileName, ShellDll.SHGFI flags){
			var shfi = new ShellDll.SHFILEINFO();
			// USEFILEATTRIBUTES with NORMAL attributes lets the shell answer from the name alone,
			// so the file need not exist.
			Native.SystemCall(() =>
			    	              ShellDll.SHGetFileInfo(fileName, (int)ShellDll.FILE_ATTRIBUTE.NORMAL,
			      		                                   ref shfi,
			                                          ShellDll.CB_FILE_INFO, flags | ShellDll.SHGFI.USEFILEATTRIBUTES));
			return shfi;
		}
		
		public static FSObjectKey GetSpecialFolderKey(ShellDll.SPECIAL_FOLDER specialFolder){
			IntPtr pidlFolderStartup = new IntPtr();
			// A zero pidl means the shell gives no location for this folder. Otherwise the
			// returned key takes ownership of the pidl.
			ShellDll.SHGetSpecialFolderLocation(0, specialFolder, ref pidlFolderStartup);
			if (pidlFolderStartup == IntPtr.Zero) {
				return null; // no standard folder
			}
			return FSObjectKey.ForSpecialFolder(pidlFolderStartup);
		}

		public static bool IsSpecialNetworkFolder(FSObjectKey key){
			// True for keys one to five levels below the network root. RelativeLevel never returns
			// 0, and the lower bound excludes the -1 of keys outside the root.
			int level = NETWORK_ROOT.RelativeLevel(key);
			return level <= 5 && level > -1;
		}
	}
}
