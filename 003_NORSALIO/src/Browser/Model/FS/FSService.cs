/*
 * Lists a folder's subfolders or files through the shell's COM folder interfaces. Public calls go
 * through Call.Using(invoker). LoadContents binds the folder's IShellFolder and enumerates its
 * child pidls. It joins each child onto the folder's absolute pidl and passes the resulting
 * FSObjectKey to a factory callback. Certain failures on missing items and drives come back as
 * empty lists.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using NORSALIO.Common.Exceptions;
using NORSALIO.Common;
using NORSALIO.Common.Utils;
using NORSALIO.Platform;

using System.Collections.Generic;
using System.ComponentModel;
using WinFile = System.IO.File;
using IO = System.IO;
namespace NORSALIO.Browser.Model.FS
{
	/// <summary>
	/// Class wraps basic file system functions 
	/// </summary>
	public class FSService : IFSService {

		/// <summary>
		/// Used to bind every non-desktop folder. LoadContents never releases it, because it only
		/// releases the objects GetShellFolderForFolder returns.
		/// </summary>
		private ShellDll.IShellFolder desktop;	
		private IFSObjectsFactory fsFactory;
		private ISynchronizeInvoke invoker;
		
		public FSService(IFSObjectsFactory fsFactory, ISynchronizeInvoke invoker) {
			this.fsFactory = fsFactory;
			desktop = CreateDesktopShellFolder();
			this.invoker = invoker;
		}
				
		public FSFolder GetDesktop(){
			return Call.Using(invoker).Generator(GetDesktopInternal);
		}
		
		private FSFolder GetDesktopInternal(){
			return (FSFolder)fsFactory.CreateFolder(FSUtils.DESKTOP);
		}
		
		public IModelEntry RefreshFolder(FSFolder folder){
			return Call.Using(invoker).Converter(fsFactory.CreateFolder, folder.Key);
		}

		public List<FSFile> GetFiles(FSFolder folder) {
			return Call.Using(invoker).Converter(GetFilesInternal, folder);
		}
			
		private List<FSFile> GetFilesInternal(FSFolder folder){
			return LoadContents(folder, ShellDll.SHCONTF.NONFOLDERS, fsFactory.CreateFile);
		}

		public List<IModelEntry> GetFolders(FSFolder folder) {
			return Call.Using(invoker).Converter(GetFoldersInternal, folder);
		}
		
		private List<IModelEntry> GetFoldersInternal(FSFolder folder){
			return LoadContents(folder, ShellDll.SHCONTF.FOLDERS, fsFactory.CreateFolder);
		}
		
		private ShellDll.IShellFolder GetShellFolderForFolder(FSFolder folder){
			if (!folder.IsDesktop){
				return GetShellFolderFor(folder);
			}
			else {
				return CreateDesktopShellFolder();
			}
		}
		
		private ShellDll.IShellFolder GetShellFolderFor(FSFolder folder){
			ShellDll.IShellFolder shellFolder = null;
			Native.COMCall(() => 
				desktop.BindToObject(folder.Key.Pidl, IntPtr.Zero, ref ShellDll.IID_IShellFolder,
       				                 out shellFolder));
			return shellFolder;
		}
		
        private List<T> LoadContents<T>(FSFolder folder, ShellDll.SHCONTF flags, Converter<FSObjectKey, T> creator){
			try {
				var folderToGet = GetShellFolderForFolder(folder);
				using (Platform.Com.Object(folderToGet)) {
					return GetContentsInt(flags, folderToGet, creator, folder);
				}
			}
			catch (NativeException e) {
				// An inner FileNotFoundException with no file name, or this specific error code on
				// a drive, yields an empty list; any other native failure propagates.
				if (e.InnerException is FileNotFoundException){
					var fnf = e.InnerException as FileNotFoundException;
					if (fnf.FileName == null)
						return new List<T>();
				}
				if (folder.Type == FileFolderType.Drive && e.ErrorCode == -2147023673){
					return new List<T>();
				}
				throw;
			}
		}
        
        private List<T> GetContentsInt<T>(ShellDll.SHCONTF flags, ShellDll.IShellFolder folder, Converter<FSObjectKey, T> itemCreator, FSFolder fldr){
        	List<T> result = new List<T>();
			ShellDll.IEnumIDList folderContent = null;
			// A non-zero result from EnumObjects is thrown as a COM exception. Otherwise items are
			// fetched one at a time.
			int enumResult = folder.EnumObjects(0, flags, ref folderContent);
			if (enumResult == 0) {
				using (Platform.Com.Object(folderContent)) {
					IntPtr child = IntPtr.Zero;
					int fetchedChildren = 0;
					enumResult = folderContent.GetNext(1, ref child, ref fetchedChildren);
					if (enumResult == 0) {
						while(fetchedChildren > 0 && !child.Equals(IntPtr.Zero)){
							// The enumerator's child pidl is relative, so it is joined onto the
							// folder's absolute pidl. The new key owns the joined copy.
							var childPidl = ConcatPidls(fldr.Key.Pidl, child);
							try{
								var item = itemCreator(new FSObjectKey(childPidl));
								if (item != null) {
									result.Add(item);
								}
							}
							finally {
								// The relative child is freed whether or not creation succeeded.
								// child and the count are zeroed before GetNext, whose result is
								// ignored, so a failed or final fetch leaves them zero and ends
								// the loop.
								Marshal.FreeCoTaskMem(child);
								child = IntPtr.Zero;
								fetchedChildren = 0;
								folderContent.GetNext(1, ref child, ref fetchedChildren);
							}
						}
					}
				}
			}
			else{
				throw Native.COMException(enumResult);
			}
			return result;
        }
		
		private ShellDll.IShellFolder CreateDesktopShellFolder()
		{
			ShellDll.IShellFolder desktopF = null;
			int result = ShellDll.SHGetDesktopFolder(ref desktopF);
			Debug.Assert(result == 0, "Cannot get reference to desktop shell object");
			return desktopF;
		}
		
		/// <summary>
		/// Returns a new CoTaskMem block holding pidl1's items, then pidl2's, then a two-byte zero
		/// terminator. For example, lists of 34 and 16 bytes give a 52-byte block with zeros at
		/// offsets 50 and 51. Returns zero when both lists are empty.
		/// </summary>
		private static IntPtr ConcatPidls(IntPtr pidl1, IntPtr pidl2){
 			int cb1 = ItemIDListSize(pidl1), cb2 = ItemIDListSize (pidl2);
 			int cbTotal = cb1 + cb2;
			if (cbTotal > 0)
			{
				byte[] newPidl;
				IntPtr tmpPidl;
				newPidl = new byte [cbTotal + 1 + 1]; // 1 for the new NULLID, 1 so Copy() doesn't walk off the end
				if (cb1 > 0) {
					Marshal.Copy(pidl1, newPidl, 0, cb1);
				}
				if (cb2 > 0) {
					Marshal.Copy(pidl2, newPidl, cb1, cb2);
				}
				tmpPidl = Marshal.AllocCoTaskMem(cb1+cb2+2);
				// now create the new null terminating ItemID and copy everything into place
				newPidl[cbTotal] = 0;
				newPidl[cbTotal+1] = 0;
				Marshal.Copy(newPidl, 0, tmpPidl, cbTotal+2);
				return tmpPidl;
			}
			return IntPtr.Zero;
		}
		
		/// <summary>
		/// Adds up item sizes until it reaches the zero-length terminator, which is not counted.
		/// Items of 20 and 14 bytes return 34; an empty list returns 0.
		/// </summary>
		private static int ItemIDListSize(IntPtr pidl){
			if (!pidl.Equals(IntPtr.Zero)){
				int current = ItemIDSize(pidl);
				int itemID = Marshal.ReadByte(pidl, current) + Marshal.ReadByte(pidl, current + 1)*256;
				while(itemID > 0){
					current += itemID;
					itemID = Marshal.ReadByte(pidl, current) + Marshal.ReadByte(pidl, current + 1)*256;
				}
				return current;
			}
			return 0;
		}
		
		/// <summary>
		/// Reads the first item's two-byte little-endian size; bytes 0x14, 0x00 give 20.
		/// </summary>
		private static int ItemIDSize(IntPtr pidl){
			if (!pidl.Equals(IntPtr.Zero)){
				byte[] len = new byte[2];
				Marshal.Copy(pidl, len, 0, 2);
				return len[1]*256 + len[0];
			}
			return 0;
		}
	}
}
