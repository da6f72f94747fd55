/*
 * Identifies a shell item by its absolute pidl; the key takes ownership of that pidl and frees it
 * in its finalizer. The constructor builds an id from the file-system path or from the lowercased
 * display name. That id alone drives equality, hashing and ToString, so keys made from different
 * pidls for the same item compare equal and work as dictionary keys. RelativeLevel measures how
 * deep one key lies beneath another.
 */
using System;
using System.IO;
using log4net;
using NORSALIO.Platform;
using NORSALIO.Common;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Exceptions;
namespace NORSALIO.Browser.Model.FS
{
	
	/// <summary>
	/// Wrapper over pidl
	/// </summary>
	public class FSObjectKey : IModelEntryKey {
		
		private const string SYSTEM_FOLDER = "system folder";

		private string id;
		private string path;
		private readonly IntPtr pidl = IntPtr.Zero;
		private bool isSpecial;
		
		public FSObjectKey(IntPtr pidl) : this(pidl, false){
		}
		
		private FSObjectKey(IntPtr pidl, bool specialFolder){
			if (pidl == IntPtr.Zero) throw new FileNotFoundException();
			// Must be assigned before DisplayName or TypeName run, because both pass this key's
			// Pidl to the shell.
			this.pidl = pidl;
			path = FSUtils.GetPath(pidl);
			// Special folders prefer the display name over the path. Ordinary items prefer the
			// path and fall back to the name only when the shell reports no file-system path.
			if (specialFolder){
				var name = DisplayName(this);
				id = Is.NullOrEmpty(name) ? path : name;
				isSpecial = true;
			}
			else {
				id = Is.NullOrEmpty(path) ? DisplayName(this) : path;
				// TypeName returns lowercased text, which is why the constant it is compared with
				// is lowercase too.
				isSpecial = Is.NullOrEmpty(path) || TypeName(this) == SYSTEM_FOLDER;
			}
		}
		
		public static FSObjectKey FromPath(string path)
		{
			return new FSObjectKey(NORSALIO.Platform.ShellDll.ILCreateFromPath(path));
		}
		
		public static FSObjectKey ForSpecialFolder(IntPtr pidl){
			return new FSObjectKey(pidl, true);
		}
		
		/// <summary>
		/// Leaves pidl zero and isSpecial false, and uses id as the path as well.
		/// </summary>
		private FSObjectKey(string id){
			this.id = id;
			this.path = id;
		}
		
		public static FSObjectKey Test(string id){
			return new FSObjectKey(id);
		}
		
		~FSObjectKey(){
			ShellDll.ILFree(pidl);
		}
			
		public IntPtr Pidl{
			get{ return pidl; }
		}
		
		public string Path{
			get{ return path; }
		}
		
		public bool IsSpecial{
			get{ return isSpecial; }
		}

		private static string DisplayName(FSObjectKey key)
		{
			try {
				return FSUtils.GetShellItemInfo(key, ShellDll.SHGFI.DISPLAYNAME).szDisplayName.ToLowerInvariant();
			}
			catch(NativeException){
				return "";
			}
		}
		
		private static string TypeName(FSObjectKey key)
		{
			try {
				return FSUtils.GetShellItemInfo(key, ShellDll.SHGFI.TYPENAME).szTypeName.ToLowerInvariant();
			}
			catch(NativeException){
				return "";
			}
		}

		public override string ToString() {
			return id;
		}
				
		public override int GetHashCode() {
			return id.GetHashCode();
		}

		public override bool Equals(object obj){
			if (ReferenceEquals(this, obj)) return true;
			var key = obj as FSObjectKey;
			if (key == null) return false;
			if (Equals(this.id, key.id)) return true;
			return false;
		}
		
		public int RelativeLevel(FSObjectKey item){
			// ILFindChild returns the part of item's list after this key's prefix, or zero when
			// item is not beneath this key. Counting starts at 1 and adds one for each further
			// non-zero ILGetNext step.
			var child = ShellDll.ILFindChild(pidl, item.pidl);
			if (child == IntPtr.Zero) return -1;
			int result = 1;
			IntPtr next = child;
			while((next = ShellDll.ILGetNext(next)) != IntPtr.Zero){
				result++;	
			}
			return result;
		}
	}
}
